/*
 * Exposes a COM-imported plugin menu item to managed code. Its Delete binds by DispId 5, not 2 as
 * on the plugin event, because numbering is per interface.
 */
using System;

namespace CYVOTRA4COMLib
{
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.Guid("C4BDF667-3FF7-4B44-A9F4-F3937E3E6D86")]
	[System.Runtime.InteropServices.ComImport()]
	public interface IPluginMenuItem
	{

		/// <summary>
		/// Only deletion is declared here.
		/// </summary>
		[System.Runtime.InteropServices.DispId(5)]
		void Delete();
	}
}
