/*
 * Provides helper classes attached to Control and Form. They expose properties and layout calls as
 * static methods that take the control as Self, plus instance wrappers that forward to those
 * methods with FInstance cast to the target type. None of the shown bodies touch the control:
 * setters and layout calls do nothing, and getters return fixed values (-1 for tab index, false
 * for tab stop, null for tag, a -1 by -1 size) or the result of a ClassHelpers call that names the
 * property. Callers can invoke these freely but must not rely on reading back anything they set.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Delphi.Classes;
using System;
using System.Timers;
using System.Windows.Forms;
using Garvezo.WindowsCE.Units;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Garvezo
{
	namespace WindowsCE
	{
		[TUnitName("Garvezo.WindowsCE.ClassHelpers")]
		[ComVisible(false), CLSCompliant(false)]
		[TClassHelper(typeof(Control))]
		public class ControlHelper
			: TClassHelperBase
		{
			/// <summary>
			/// Returns whatever Units.ClassHelpers.NETCFDoesNotSupportReadingStringProperty gives
			/// for the label "Control.Name". Neither the control nor any earlier set_Name value
			/// plays a part.
			/// </summary>
			[TMethod(32u)]
			public static String get_Name(Control Self)
			{
				String Result = Units.ClassHelpers.NETCFDoesNotSupportReadingStringProperty("Control.Name");
				return Result;
			}

			[TMethod(32u)]
			public static void set_Name(Control Self, [In] String Value)
			{
			}

			[TMethod(32u)]
			public static System.Int32 get_TabIndex(Control Self)
			{
				// Returns -1 for every control, whatever an earlier set_TabIndex call passed.
				System.Int32 Result = -1;
				return Result;
			}

			[TMethod(32u)]
			public static void set_TabIndex(Control Self, [In] System.Int32 Value)
			{
			}

			[TMethod(32u)]
			public static Boolean get_TabStop(Control Self)
			{
				Boolean Result = false;
				return Result;
			}

			[TMethod(32u)]
			public static void set_TabStop(Control Self, [In] Boolean Value)
			{
			}

			[TMethod(32u)]
			public static String get_AccessibleDescription(Control Self)
			{
				String Result = Units.ClassHelpers.NETCFDoesNotSupportReadingStringProperty("Control.AccessibleDescription");
				return Result;
			}

			[TMethod(32u)]
			public static Object get_Tag(Control Self)
			{
				Object Result = null;
				return Result;
			}

			[TMethod(32u)]
			public static void SuspendLayout(Control Self)
			{
			}

			[TMethod(32u)]
			public static void ResumeLayout(Control Self, System.Boolean performLayout)
			{
			}

			[TMethod(32u)]
			public static void set_AccessibleDescription(Control Self, [In] String Value)
			{
			}

			[TMethod(32u)]
			public static void set_Tag(Control Self, [In] Object Value)
			{
			}

			/// <summary>
			/// Instance wrappers pass FInstance as Control. If FInstance is not a Control the cast
			/// gives null, which the static methods accept because they never read Self.
			/// </summary>
			[TMethod(129u)]
			public void Set_Tag([In] Object Value)
			{
				set_Tag((FInstance as Control), Value);
			}

			[TMethod(129u)]
			public void Set_AccessibleDescription([In] String Value)
			{
				set_AccessibleDescription((FInstance as Control), Value);
			}

			[TMethod(129u)]
			public void ResumeLayout(System.Boolean performLayout)
			{
				ResumeLayout((FInstance as Control), performLayout);
			}

			[TMethod(129u)]
			public void SuspendLayout()
			{
				SuspendLayout((FInstance as Control));
			}

			[TMethod(129u)]
			public Object Get_Tag()
			{
				Object Result = get_Tag((FInstance as Control));
				return Result;
			}

			[TMethod(129u)]
			public String Get_AccessibleDescription()
			{
				String Result = get_AccessibleDescription((FInstance as Control));
				return Result;
			}

			[TMethod(129u)]
			public void Set_TabStop([In] Boolean Value)
			{
				set_TabStop((FInstance as Control), Value);
			}

			[TMethod(129u)]
			public Boolean Get_TabStop()
			{
				Boolean Result = get_TabStop((FInstance as Control));
				return Result;
			}

			[TMethod(129u)]
			public void Set_TabIndex([In] System.Int32 Value)
			{
				set_TabIndex((FInstance as Control), Value);
			}

			[TMethod(129u)]
			public System.Int32 Get_TabIndex()
			{
				System.Int32 Result = get_TabIndex((FInstance as Control));
				return Result;
			}

			[TMethod(129u)]
			public void Set_Name([In] String Value)
			{
				set_Name((FInstance as Control), Value);
			}

			[TMethod(129u)]
			public String Get_Name()
			{
				String Result = get_Name((FInstance as Control));
				return Result;
			}

		} // ControlHelper

		[TUnitName("Garvezo.WindowsCE.ClassHelpers")]
		[ComVisible(false), CLSCompliant(false)]
		[TClassHelper(typeof(Form))]
		public class FormHelper
			: TClassHelperBase
		{
			[TMethod(32u)]
			public static Size get_AutoScaleBaseSize(Form Self)
			{
				// Every form gets a -1 by -1 size back, so a value read here does not reflect
				// anything set through set_AutoScaleBaseSize.
				Size Result = new Size(-1, -1);
				return Result;
			}

			[TMethod(32u)]
			public static void set_AutoScaleBaseSize(Form Self, [In] Size Value)
			{
			}

			[TMethod(129u)]
			public void Set_AutoScaleBaseSize([In] Size Value)
			{
				set_AutoScaleBaseSize((FInstance as Form), Value);
			}

			[TMethod(129u)]
			public Size Get_AutoScaleBaseSize()
			{
				Size Result = get_AutoScaleBaseSize((FInstance as Form));
				return Result;
			}

		} // FormHelper

	} // namespace WindowsCE
} // namespace Garvezo
