/*
 * A COM interface for a track backed by a file or CD, through which callers read and edit its
 * metadata, play or delete it, attach artwork and read its location. It extends IITTrack yet lists
 * the track members itself, because the runtime builds a ComImport interface's vtable only from
 * the members declared in it, in declaration order. The order of members here must therefore match
 * the server's slot layout. Every accessor is an InternalCall stub, so each read or write is its
 * own COM call and nothing is cached on the managed side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
	[Guid("00D7FE99-7868-4CC7-AD9E-ACFD70D09566")]
	[TypeLibType(4176)]
	[ComImport]
	public interface IITFileOrCDTrack : IITTrack
	{
		/// <summary>
		/// Returns all four ids in one COM call through out parameters, while the properties with
		/// matching names below cost one call each.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetITObjectIDs(out int sourceID, out int playlistID, out int trackID, out int databaseID);

		/// <summary>
		/// The getter and setter of a read-write property each take their own vtable slot in
		/// declared order, so swapping or reordering them breaks early-bound calls.
		/// </summary>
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

		/// <summary>
		/// These DispIds are the server's own and are not consecutive, so a member added later must
		/// take its id from the server rather than the next free number. Renumbering would send
		/// late-bound calls to other members.
		/// </summary>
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

		/// <summary>
		/// Delete and Play return nothing, so a failing HRESULT from the server reaches the caller
		/// only as a thrown managed exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809344)]
		void Delete();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809345)]
		void Play();

		/// <summary>
		/// The path goes out as a BSTR, and the artwork comes back as an interface pointer wrapped
		/// for managed use; a null pointer arrives as null.
		/// </summary>
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IITArtwork AddArtworkFromFile([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

		/// <summary>
		/// ComAliasName records the type-library alias, while the enum crosses as its underlying
		/// integer. A value the enum doesn't name therefore still arrives as an unnamed
		/// ITTrackKind.
		/// </summary>
		[DispId(1610809347)]
		[ComAliasName("iTunesLib.ITTrackKind")]
		ITTrackKind Kind { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("iTunesLib.ITTrackKind")] [DispId(1610809347)] get; }

		/// <summary>
		/// Returns a new wrapper around the playlist interface pointer the server hands back, not a
		/// copy of the playlist's data.
		/// </summary>
		[DispId(1610809348)]
		IITPlaylist Playlist { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809348)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1610809349)]
		string Album
		{
			[DispId(1610809349)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809349)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610809351)]
		string Artist
		{
			[DispId(1610809351)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809351)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610809353)]
		int BitRate { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809353)] get; }

		[DispId(1610809354)]
		int BPM
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610809354)]
			get;
			[DispId(1610809354)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809356)]
		string Comment
		{
			[DispId(1610809356)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809356)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// A bool crosses COM as VARIANT_BOOL by default, where true is -1, which is why this
		/// property needs no MarshalAs.
		/// </summary>
		[DispId(1610809358)]
		bool Compilation
		{
			[DispId(1610809358)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809358)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809360)]
		string Composer
		{
			[DispId(1610809360)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809360)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// DateTime marshals by default as an OLE Automation DATE, which is why these date
		/// properties carry no MarshalAs.
		/// </summary>
		[DispId(1610809362)]
		DateTime DateAdded { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809362)] get; }

		[DispId(1610809363)]
		int DiscCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610809363)]
			get;
			[DispId(1610809363)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809365)]
		int DiscNumber
		{
			[DispId(1610809365)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809365)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809367)]
		int Duration { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809367)] get; }

		[DispId(1610809368)]
		bool Enabled
		{
			[DispId(1610809368)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809368)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809370)]
		string EQ
		{
			[DispId(1610809370)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809370)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610809372)]
		int Finish
		{
			[DispId(1610809372)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809372)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809374)]
		string Genre
		{
			[DispId(1610809374)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809374)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610809376)]
		string Grouping
		{
			[DispId(1610809376)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1610809376)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Read-only text companion to Kind; it is fetched separately, so the two reads are two
		/// calls.
		/// </summary>
		[DispId(1610809378)]
		string KindAsString { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809378)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1610809379)]
		DateTime ModificationDate { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809379)] get; }

		[DispId(1610809380)]
		int PlayedCount
		{
			[DispId(1610809380)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809380)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unlike DateAdded and ModificationDate, this date can be written, and the setter converts
		/// the DateTime to a DATE on the way out.
		/// </summary>
		[DispId(1610809382)]
		DateTime PlayedDate
		{
			[DispId(1610809382)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809382)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809384)]
		int PlayOrderIndex { [DispId(1610809384)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(1610809385)]
		int Rating
		{
			[DispId(1610809385)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809385)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809387)]
		int SampleRate { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809387)] get; }

		[DispId(1610809388)]
		int Size { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809388)] get; }

		[DispId(1610809389)]
		int Start
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610809389)]
			get;
			[DispId(1610809389)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Time is a read-only string, unlike the integer Duration, Start and Finish.
		/// </summary>
		[DispId(1610809391)]
		string Time { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809391)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1610809392)]
		int TrackCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610809392)]
			get;
			[DispId(1610809392)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809394)]
		int TrackNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610809394)]
			get;
			[DispId(1610809394)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809396)]
		int VolumeAdjustment
		{
			[DispId(1610809396)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1610809396)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1610809398)]
		int Year
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1610809398)]
			get;
			[DispId(1610809398)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returns a collection wrapper; each read of this property makes a new call to the server.
		/// </summary>
		[DispId(1610809400)]
		IITArtworkCollection Artwork { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610809400)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Location is declared last and so occupies the final vtable slot. New members must go
		/// after it, or every slot above shifts.
		/// </summary>
		[DispId(1610874880)]
		string Location { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610874880)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}
}
