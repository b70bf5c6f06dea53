/*
 * IHicReader lists a Hic's members by index or name, and IndexOf maps a name to the index that
 * GetFileSize, GetData, GetStream and Extract take. IHicWriter is disposable; it creates or
 * extends a Hic from a member filename map, or opens a Stream for one new member.
 */
using System;
using System.IO;
using Zentevik.LanmeBex.DataSDK.ErXml;

namespace Zentevik.LanmeBex.DataSDK.Hic {
	internal interface IHicReader {
		string HicName { get; }
		string this[int index] { get; }
		int IndexOf(string name);
		string[] MemberNames { get; }
		int Count { get; }
		int GetFileSize(int index);
		int GetFileSize(string name);
		int ExtractAll(string target_directory);
		bool Extract(int index, string target_file, string target_directory);
		bool Extract(string member_name, string target_name, string target_directory);
		/// <summary>
		/// buf is passed by ref, so the callee may replace the caller's array, not just fill it.
		/// </summary>
		int GetData(int index, ref byte[] buf);
		int GetData(int index, int file_offset, int length, ref byte[] buf);
		Stream GetStream(int index);
		string[] GetMembersOfExtension(string ext);
	}

	internal interface IHicWriter : IDisposable {
		string Name { get; }
		void Create(HicMemberFilenameMap members);
		void Add(HicMemberFilenameMap members);
		Stream Add(string member_name);
	}
}
