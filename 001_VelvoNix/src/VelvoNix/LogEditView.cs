using System;
using System.Windows.Forms;

namespace VelvoNix
{
    /// <summary>
    /// Edit view of one call log entry, placed over the list by PhoneLogView.
    /// </summary>
    public partial class LogEditView : UserControl
    {
        public delegate void Update(TreeNode node);
        public delegate void RemoveLog(object ID);

        public Update OnUpdate;
        public RemoveLog RemoveLogEvent;

        private PhoneLogData m_data;

        public LogEditView(string name, string number, string dateTime, PhoneLogData data)
        {
            m_data = data;
        }
    }
}
