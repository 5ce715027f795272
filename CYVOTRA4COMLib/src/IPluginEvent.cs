/*
 * Exposes a COM-imported plugin event object to managed code. Its Delete binds by DispId 2, so
 * that number must stay fixed for late-bound callers.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("4DF5F83A-0ABA-417D-A6FC-62A68AE06EF7")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IPluginEvent
	{

		/// <summary>
		/// Only deletion is declared here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		void Delete();
	}
}
