/*
 * Static helpers take the menu object as Self and act in place of members on Windows Forms menu
 * types. AddRange adds the array's items one by one, in array order.
 */
namespace Garvezo.WindowsCE
{
	using Borland.Delphi;
	using System;
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	[CLSCompliant(false)]
	[TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[TClassHelper(typeof(System.Windows.Forms.Menu.MenuItemCollection))]
	public class Menu_MenuItemCollectionHelper : TClassHelperBase
	{
		public static void AddRange(System.Windows.Forms.Menu.MenuItemCollection Self, System.Windows.Forms.MenuItem[] items)
		{
			// A null array throws before any item is added. Null elements inside the array are
			// passed on to Add as they are.
			if (items == null)
			    throw new ArgumentNullException("items");
			foreach (System.Windows.Forms.MenuItem item in items)
			    Self.Add(item);
		}
	}

	[CLSCompliant(false)]
	[ComVisible(false)]
	[TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[TClassHelper(typeof(System.Windows.Forms.MenuItem))]
	public class MenuItemHelper : Borland.Delphi.TClassHelperBase
	{
		public static int get_Index(System.Windows.Forms.MenuItem Self)
		{
			int Result = -1;
			return Result;
		}
		
		public static void set_Index(System.Windows.Forms.MenuItem Self, [In()]int value)
		{
		}
	}
}
