/*
 * Gives .NET code a typed view of a COM dual interface for one equalizer preset: its name, whether
 * it can be changed, a preamp level and ten band levels, all doubles except the name and the flag.
 * Unlike the playlist and window interfaces, it derives from nothing, so its members start the
 * vtable directly, and their order must still match the server. Each level is read and written
 * through a getter and an In setter sharing one DispId, and the DispIds step by two from Preamp
 * onward.
 */
namespace iTunesLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IITEQPreset Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("5BE75F4F-68FA-4212-ACB7-BE44EA569759")]
    public interface IITEQPreset {
        
        /// <summary>
        /// Name property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        string Name {
            // Read-only name; the BSTR result becomes a managed string.
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Modifiable property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        bool Modifiable {
            // The setters below do not consult this flag on the managed side; whatever happens
            // when a level of a preset that is not modifiable is set happens inside the server.
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            get;
        }
        
        /// <summary>
        /// Preamp property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        double Preamp {
            // Getter and setter share this DispId.
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            get;
            // The double goes in only, with no range check here.
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// The bands are separate properties, not an array, so code that handles all of them has to
        /// name each one in turn.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        double Band1 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            get;
            // Set In like Preamp; nothing limits the value on the managed side.
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Band2 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        double Band2 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            get;
            // Same shared-DispId pattern; the next band's DispId is two higher.
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        double Band3 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            get;
            // Passed In as a double.
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Band4 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        double Band4 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            get;
            // Each setter is its own COM call, so changing several bands takes several round
            // trips.
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Band5 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        double Band5 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            get;
            // Passed In as a double.
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        double Band6 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            get;
            // Passed In as a double.
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Band7 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        double Band7 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            get;
            // Passed In as a double.
            [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        double Band8 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
            get;
            // Passed In as a double.
            [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Band9 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        double Band9 {
            [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
            get;
            // Passed In as a double.
            [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Band10 property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        double Band10 {
            // Band10 holds the final slot, so any member added to the declaration belongs after
            // it.
            [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
            get;
            // Passed In as a double, like the other bands.
            [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
