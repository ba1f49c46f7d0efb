/*
 * Mirrors the Win32 ICONINFO layout: an icon flag, hotspot coordinates, and mask and color bitmap
 * handles.
 */
using System;
using System.Windows.Forms;

namespace RentaZo.Navigation
{
	public struct IconInfo
	{
		public bool fIcon;
		public int xHotspot;
		public int yHotspot;
		public IntPtr hbmMask;
		public IntPtr hbmColor;
	}
}
