/*
 * Declares a nested struct holding a pointer-sized value, an integer and a string, shaped for
 * passing to native code through interop marshaling.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Compression;
using GalteNo.Properties;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using Microsoft.Win32.SafeHandles;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using Microsoft.Web.WebView2.Core;
using App = Microsoft.Office.Interop.Excel.Application;
using _Worksheet = Microsoft.Office.Interop.Excel._Worksheet;

namespace GalteNo
{
	public partial class frm_omr_grading2 : Form
	{
		/// <summary>
		/// Structs default to sequential layout, so the marshaler copies these fields in
		/// declaration order; reordering them changes the native layout.
		/// </summary>
		public struct COPYDATASTRUCT
		{
			public IntPtr dwData;

			public int cbData;

			/// <summary>
			/// Marshaled as a pointer to a null-terminated ANSI string, not as inline characters.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)]
			public string lpData;
		}
	}
}
