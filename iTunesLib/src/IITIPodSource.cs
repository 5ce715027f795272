/*
 * A COM interface for a source that callers query for identity, kind, capacity, free space and
 * playlists, with an UpdateIPod operation. It extends IITSource but lists those members itself,
 * since a ComImport interface's vtable comes only from its own declared members, in order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
	[Guid("CF4D8ACE-1720-4FB9-B0AE-9877249E89B0")]
	[TypeLibType(4176)]
	[ComImport]
	public interface IITIPodSource : IITSource
	{
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);

		[DispId(1610743809)]
		string Name
		{
			[DispId(1610743809)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610743809)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610743811)]
		int Index { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743811)] get; }

		[DispId(1610743812)]
		int sourceID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743812)] get; }

		[DispId(1610743813)]
		int playlistID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743813)] get; }

		[DispId(1610743814)]
		int trackID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743814)] get; }

		[DispId(1610743815)]
		int TrackDatabaseID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743815)] get; }

		[DispId(1610809344)]
		[ComAliasName("iTunesLib.ITSourceKind")]
		ITSourceKind Kind { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("iTunesLib.ITSourceKind")] [DispId(1610809344)] get; }

		/// <summary>
		/// Capacity and FreeSpace cross as COM doubles, and each read is a separate call, so the
		/// two values are sampled at different moments.
		/// </summary>
		[DispId(1610809345)]
		double Capacity { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809345)] get; }

		[DispId(1610809346)]
		double FreeSpace { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809346)] get; }

		[DispId(1610809347)]
		IITPlaylistCollection Playlists { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(1610809347)] get; }

		/// <summary>
		/// UpdateIPod is declared last, so it takes the final vtable slot. It returns nothing, and
		/// a failing HRESULT is thrown as a managed exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610874880)]
		void UpdateIPod();
	}
}
