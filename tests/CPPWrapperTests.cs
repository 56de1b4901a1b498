/*
 * Checks that the CPPWrapper managed classes copy their fields to and from native memory at fixed
 * byte offsets. Each round-trip test fills a managed object, exports it into a freshly allocated
 * block, reads raw bytes at hand-computed offsets, then imports into a second object and compares.
 * One test instead lays out a native permission list by hand to check how ImportPermissions builds
 * its tree. The last checks that Comapre notices a change nested deep in the settings.
 */
using System;
using System.Runtime.InteropServices;
using CPPWrapper;
using CPPWrapper.Structures;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Round trips of the wrapper classes through native memory, read at the offsets the wrappers
	/// document.
	/// </summary>
	public unsafe class CPPWrapperTests
	{
		/// <summary>
		/// Copies each char's low byte into a zeroed array, so any text shorter than _length ends
		/// with a zero byte; text longer than _length throws IndexOutOfRangeException.
		/// </summary>
		private static sbyte[] Text(string _s, int _length)
		{
			sbyte[] a = new sbyte[_length];
			for (int i = 0; i < _s.Length; i++)
				a[i] = (sbyte)_s[i];
			return a;
		}

		/// <summary>
		/// Reads native bytes up to the first zero byte.
		/// </summary>
		private static string Text(sbyte* _p)
		{
			return new string(_p);
		}

		/// <summary>
		/// Fills the block with 0xCC before use, so any byte that Export does not write stays
		/// non-zero and the zero checks below mean something; the finally frees the block even when
		/// an assert throws.
		/// </summary>
		private static void WithBlock(uint _size, Action<IntPtr> _use)
		{
			IntPtr block = Marshal.AllocHGlobal((int)_size);
			try
			{
				byte* p = (byte*)block;
				for (int i = 0; i < _size; i++)
					p[i] = 0xCC;
				_use(block);
			}
			finally
			{
				Marshal.FreeHGlobal(block);
			}
		}

		[Fact]
		public void ServerTypeInfo_ExportsAtItsOffsets_AndImportClearsWhatAnOldNameLeft()
		{
			CSServerTypeInfo info = new CSServerTypeInfo();
			info.Init();
			info.server = Text("10.0.0.7", 64);
			info.serverType = 3;
			info.bDisplaySpotMonitor = true;

			WithBlock(info.SizeOfUnmanagedStruct(), block =>
			{
				ServerTypeInfo* p = (ServerTypeInfo*)block;
				info.Export(p);
				Assert.Equal("10.0.0.7", Text((sbyte*)p));
				// Byte 63 is zero only if Export wrote all 64 bytes of server, not just the text.
				Assert.Equal(0, ((byte*)p)[63]);
				Assert.Equal(3, *(int*)((byte*)p + 64));
				Assert.Equal(1, ((byte*)p)[68]);

				CSServerTypeInfo back = new CSServerTypeInfo();
				back.Init();
				// A longer name is preset so that the equality below proves Import overwrites the
				// whole 64 bytes rather than just up to the zero byte.
				back.server = Text("192.168.100.200", 64);
				back.Import(p);
				Assert.Equal(info.server, back.server);
				Assert.Equal(3, back.serverType);
				Assert.True(back.bDisplaySpotMonitor);
			});
		}

		[Fact]
		public void ObjectDetectionInfo_FillsItsWholeBlock_AndReadsBackEveryZone()
		{
			CSVLGObjectDetectionInfo info = new CSVLGObjectDetectionInfo();
			info.Init();
			info.nChannelID = 5;
			info.serverIP = Text("10.1.1.1", 128);
			info.gate[1].gateName = Text("door", 30);
			info.gate[1].areaInfo.fobject[0].objecttype = 7;
			info.miss[9].isTrigger = true;
			info.direct[2].fobject[49].region.bottom = 4321;

			WithBlock(info.SizeOfUnmanageStruct(), block =>
			{
				DLLIMPORT.SOLBENEXObjectDetectionInfo* p = (DLLIMPORT.SOLBENEXObjectDetectionInfo*)block;
				info.Export(p);
				byte* b = (byte*)p;
				// 4 + 128 + 3 areas of 1224 come before the gates of 1260: gate 1 starts at 5064.
				Assert.Equal("door", Text((sbyte*)(b + 5064 + 4)));
				// Within gate 1, the name is 4 bytes in, the area info starts at 36, and the first
				// object's type lies 24 + 4 further.
				Assert.Equal(7, *(int*)(b + 5064 + 36 + 24 + 4));
				// The last int of the block is the bottom of the last object of the last area.
				Assert.Equal(4321, *(int*)(b + info.SizeOfUnmanageStruct() - 4));

				CSVLGObjectDetectionInfo back = new CSVLGObjectDetectionInfo();
				back.Init();
				back.Import(p);
				Assert.Equal(5, back.nChannelID);
				Assert.Equal(info.gate[1].gateName, back.gate[1].gateName);
				Assert.True(back.miss[9].isTrigger);
				// A neighbouring zone that was never set must stay false, so Import does not spill
				// one element into the next.
				Assert.False(back.miss[8].isTrigger);
				Assert.Equal(4321, back.direct[2].fobject[49].region.bottom);
			});
		}

		[Fact]
		public void TransferRateParams_PutsEachFurtherServer104BytesOn()
		{
			CSI3TransferRateParams rates = new CSI3TransferRateParams();
			rates.Init(2);
			rates.nTotalTransferFrameRate = 30;
			rates.pICTRParams[1].server_name = Text("dvr-b", 64);
			rates.pICTRParams[1].nSelectedChannelsMask = 0x0F;
			rates.pICTRParams[1].nUserID = 9;
			rates.pICTRParams[1].checkIdOfIP = true;

			WithBlock(rates.SizeOfUnmanagedStruct(), block =>
			{
				I3TransferRateParams* p = (I3TransferRateParams*)block;
				rates.Export(p);
				// The second entry starts at 120, so the first begins at 16. Within an entry, the
				// name takes 64 bytes, then comes the mask as a 64-bit value, then the user id at
				// 72.
				byte* second = (byte*)p + 120;
				Assert.Equal("dvr-b", Text((sbyte*)second));
				Assert.Equal(0x0FL, *(long*)(second + 64));
				Assert.Equal(9, *(int*)(second + 72));
				// The int at 4 holds the entry count that was passed to Init.
				Assert.Equal(2, *(int*)((byte*)p + 4));

				CSI3TransferRateParams back = new CSI3TransferRateParams();
				back.Init(2);
				back.Import(p);
				Assert.Equal(30, back.nTotalTransferFrameRate);
				Assert.Equal(rates.pICTRParams[1].server_name, back.pICTRParams[1].server_name);
				Assert.True(back.pICTRParams[1].checkIdOfIP);
				// Entry 0 stays false, so the entries are not shared.
				Assert.False(back.pICTRParams[0].checkIdOfIP);
			});
		}

		[Fact]
		public void ImportPermissions_HangsEachNodeUnderItsParent_AndDropsTheChecksUnlessAsked()
		{
			const int NODE = 212;
			// The block holds a 64-byte server name, a node count at 64, then three 212-byte nodes
			// from 68.
			WithBlock(68 + 3 * NODE, block =>
			{
				byte* b = (byte*)block;
				Module1.CopyToNative(Text("10.0.0.7", 64), (sbyte*)b);
				*(int*)(b + 64) = 3;
				string[] names = { "Live", "Camera 1", "Search" };
				int[] parents = { -1, 0, -1 };
				for (int i = 0; i < 3; i++)
				{
					// Node layout: name at 0, 64 zero bytes at 64, password at 128, type at 192,
					// index at 196, an int at 200, parent index at 204 (-1 for top level), and a
					// byte at 208.
					byte* n = b + 68 + i * NODE;
					Module1.CopyToNative(Text(names[i], 64), (sbyte*)n);
					// Writes zeros over the 0xCC fill.
					Module1.CopyToNative(new sbyte[64], (sbyte*)(n + 64));
					Module1.CopyToNative(Text(i == 1 ? "pw" : "", 64), (sbyte*)(n + 128));
					*(int*)(n + 192) = (int)(i == 1 ? CS_UM_NODE_TYPE.CS_UM_NODE_CAMERA : CS_UM_NODE_TYPE.PERMISSION_GROUP);
					*(int*)(n + 196) = i;
					*(int*)(n + 200) = 0xFF;
					*(int*)(n + 204) = parents[i];
					n[208] = 1;
				}

				CSUserManagement um = new CSUserManagement();
				um.Init();
				CSTreeNodeUM tree = um.ImportPermissions((AllPermission*)b, false);
				Assert.Equal(CS_UM_NODE_TYPE.ROOT, tree.NodeType);
				Assert.Equal(2, tree.Nodes.Count);
				// "Camera 1" has parent 0, so it hangs under "Live". "Search" is the second
				// top-level node.
				CSTreeNodeUM camera = (CSTreeNodeUM)tree.Nodes[0].Nodes[0];
				Assert.Equal(CS_UM_NODE_TYPE.CS_UM_NODE_CAMERA, camera.NodeType);
				Assert.Equal(Text("pw", 64), camera.NodePassword);
				Assert.Equal(1, camera.NodePrivilege);
				Assert.False(camera.NodeChecked);
				Assert.Equal(Text("10.0.0.7", 64), um.server);

				// With true, the checks are kept, so node "Search" comes back checked.
				Assert.True(((CSTreeNodeUM)um.ImportPermissions((AllPermission*)b, true).Nodes[1]).NodeChecked);
			});
		}

		[Fact]
		public void Comapre_SeesAChangeDeepInsideTheSettings()
		{
			CSAllTextOverlay_Setting a = new CSAllTextOverlay_Setting();
			CSAllTextOverlay_Setting b = new CSAllTextOverlay_Setting();
			a.Init(2);
			b.Init(2);
			Assert.Equal(0, CSAllTextOverlay_Setting.Comapre(a, b));

			b.allchannel_tosetting[1].vsPercent[1] = 40;
			Assert.NotEqual(0, CSAllTextOverlay_Setting.Comapre(a, b));
			// Comparing with null gives -1, not an exception.
			Assert.Equal(-1, CSAllTextOverlay_Setting.Comapre(a, null));
		}
	}
}
