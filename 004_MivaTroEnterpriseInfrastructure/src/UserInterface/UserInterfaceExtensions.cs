/*
 * Draws themed control pieces (text boxes, push and toolbar buttons, split drop-down buttons,
 * check boxes, combo boxes, list and tree view item backgrounds, tree expand toggles) as extension
 * methods on Graphics, and tests whether a pointer move is far enough to start a drag. The static
 * constructor measures the check box glyph and tree toggle and, when visual styles are supported,
 * builds one VisualStyleRenderer per control part and state into static fields. It picks Explorer
 * theme classes on OS major version 6 or later and standard elements before that. Each draw method
 * then picks a renderer from its flags in a fixed priority order, or falls back to ControlPaint
 * calls and system brushes when visual styles are not supported. Overloads taking ref int x treat
 * it as a running horizontal offset inside bounds and advance it by the width drawn, so callers
 * can lay out several glyphs left to right.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Drawing;
using MivaTro.Enterprise.Infrastructure.Properties;
using System.Windows.Forms.VisualStyles;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	using Resources = MivaTro.Enterprise.Infrastructure.Properties.Resources;
	/// <summary>
	/// Renderer fields are assigned only in the static constructor, so they reflect the theme and
	/// visual-style support in effect when the class is first used.
	/// </summary>
	public static class UserInterfaceExtensions
	{
		/// <summary>
		/// Measured once from the unchecked normal glyph; DrawCheckBox uses its height to center
		/// the box vertically and its width to advance the x offset.
		/// </summary>
		public static Size CheckBoxSize { get; private set; }
		/// <summary>
		/// Comes from the theme's opened-glyph drawing size when that renderer exists, otherwise 16
		/// scaled by GraphicsExtensions.Dpi in each dimension, e.g. a Dpi of 1.5 gives 24 by 24.
		/// </summary>
		public static Size TreeViewToggleSize { get; private set; }

		/// <summary>
		/// Width of the drop-down arrow strip cut from the right edge of combo box bounds, taken
		/// from the system vertical scroll bar width.
		/// </summary>
		private static int comboBoxDropDownWidth = SystemInformation.VerticalScrollBarWidth;
		/// <summary>
		/// Per-axis pointer movement that ShouldBeginDragDrop must exceed; the base value 4 is
		/// passed through MultiplyDpi.
		/// </summary>
		private static int dragDistance = 4.MultiplyDpi();

		#region Theme Renderers

		/// <summary>
		/// Each renderer field stays null when visual styles are unsupported or when GetRenderer
		/// cannot create that element for the current theme.
		/// </summary>
		private static VisualStyleRenderer textBackground = null;

		private static VisualStyleRenderer buttonNormal = null;
		private static VisualStyleRenderer buttonHot = null;
		private static VisualStyleRenderer buttonPressed = null;
		private static VisualStyleRenderer buttonDisabled = null;

		private static VisualStyleRenderer toolBarButtonNormal = null;
		private static VisualStyleRenderer toolBarButtonHot = null;
		private static VisualStyleRenderer toolBarButtonPressed = null;
		private static VisualStyleRenderer toolBarButtonChecked = null;
		private static VisualStyleRenderer toolBarButtonHotChecked = null;
		private static VisualStyleRenderer toolBarButtonDisabled = null;

		private static VisualStyleRenderer dropDownButtonNormal = null;
		private static VisualStyleRenderer dropDownButtonHot = null;
		private static VisualStyleRenderer dropDownButtonPressed = null;
		private static VisualStyleRenderer dropDownButtonChecked = null;
		private static VisualStyleRenderer dropDownButtonHotChecked = null;
		private static VisualStyleRenderer dropDownButtonDisabled = null;

		/// <summary>
		/// The text, combo box, list view and tree view renderers below come from Explorer theme
		/// classes on OS major version 6 or higher and from standard VisualStyleElement values
		/// otherwise.
		/// </summary>
		private static VisualStyleRenderer textNormal = null;
		private static VisualStyleRenderer textHot = null;
		private static VisualStyleRenderer textFocused = null;
		private static VisualStyleRenderer textDisabled = null;

		private static VisualStyleRenderer checkBoxNormal = null;
		private static VisualStyleRenderer checkBoxHot = null;
		private static VisualStyleRenderer checkBoxPressed = null;
		private static VisualStyleRenderer checkBoxDisabled = null;

		private static VisualStyleRenderer checkBoxCheckedNormal = null;
		private static VisualStyleRenderer checkBoxCheckedHot = null;
		private static VisualStyleRenderer checkBoxCheckedPressed = null;
		private static VisualStyleRenderer checkBoxCheckedDisabled = null;

		private static VisualStyleRenderer comboBoxNormal = null;
		private static VisualStyleRenderer comboBoxHot = null;
		private static VisualStyleRenderer comboBoxFocused = null;
		private static VisualStyleRenderer comboBoxDisabled = null;

		private static VisualStyleRenderer comboBoxListNormal = null;
		private static VisualStyleRenderer comboBoxListHot = null;
		private static VisualStyleRenderer comboBoxListPressed = null;
		private static VisualStyleRenderer comboBoxListDisabled = null;

		private static VisualStyleRenderer comboBoxDropDownNormal = null;
		private static VisualStyleRenderer comboBoxDropDownHot = null;
		private static VisualStyleRenderer comboBoxDropDownPressed = null;
		private static VisualStyleRenderer comboBoxDropDownDisabled = null;

		private static VisualStyleRenderer listViewItemNormal = null;
		private static VisualStyleRenderer listViewItemHot = null;
		private static VisualStyleRenderer listViewItemSelected = null;
		private static VisualStyleRenderer listViewItemHotSelected = null;
		private static VisualStyleRenderer listViewItemSelectedNoFocus = null;

		private static VisualStyleRenderer treeViewItemNormal = null;
		private static VisualStyleRenderer treeViewItemHot = null;
		private static VisualStyleRenderer treeViewItemSelected = null;
		private static VisualStyleRenderer treeViewItemSelectedNoFocus = null;
		private static VisualStyleRenderer treeViewItemHotSelected = null;

		/// <summary>
		/// Opened and closed glyph renderers read by DrawTreeViewToggle; the normal opened one also
		/// supplies TreeViewToggleSize.
		/// </summary>
		private static VisualStyleRenderer treeViewOpenedNormal;
		private static VisualStyleRenderer treeViewOpenedHot;
		private static VisualStyleRenderer treeViewClosedNormal;
		private static VisualStyleRenderer treeViewClosedHot;

		/// <summary>
		/// Runs once before first use; the scratch bitmaps exist only to obtain a Graphics for
		/// measuring and are disposed right after.
		/// </summary>
		static UserInterfaceExtensions()
		{
			using (var image = new Bitmap(64, 64))
			{
				using (Graphics g = Graphics.FromImage(image))
				{
					// Measured before the visual-style check so CheckBoxSize is set on both paths.
					CheckBoxSize = CheckBoxRenderer.GetGlyphSize(g, CheckBoxState.UncheckedNormal);
				}
			}

			// Renderers are built only here; otherwise every renderer field stays null and each
			// draw method takes its classic branch, because it tests IsSupported again before
			// touching a renderer.
			if (VisualStyleRenderer.IsSupported)
			{
				// general renderers
				textBackground = GetRenderer(VisualStyleElement.TextBox.TextEdit.Normal);
				buttonNormal = GetRenderer(VisualStyleElement.Button.PushButton.Normal);
				buttonHot = GetRenderer(VisualStyleElement.Button.PushButton.Hot);
				buttonPressed = GetRenderer(VisualStyleElement.Button.PushButton.Pressed);
				buttonDisabled = GetRenderer(VisualStyleElement.Button.PushButton.Disabled);
				toolBarButtonNormal = GetRenderer(VisualStyleElement.ToolBar.Button.Normal);
				toolBarButtonHot = GetRenderer(VisualStyleElement.ToolBar.Button.Hot);
				toolBarButtonPressed = GetRenderer(VisualStyleElement.ToolBar.Button.Pressed);
				toolBarButtonChecked = GetRenderer(VisualStyleElement.ToolBar.Button.Checked);
				toolBarButtonHotChecked = GetRenderer(VisualStyleElement.ToolBar.Button.HotChecked);
				toolBarButtonDisabled = GetRenderer(VisualStyleElement.ToolBar.Button.Normal);
				dropDownButtonNormal = GetRenderer(VisualStyleElement.ToolBar.SplitButtonDropDown.Normal);
				dropDownButtonHot = GetRenderer(VisualStyleElement.ToolBar.SplitButtonDropDown.Hot);
				dropDownButtonPressed = GetRenderer(VisualStyleElement.ToolBar.SplitButtonDropDown.Pressed);
				dropDownButtonChecked = GetRenderer(VisualStyleElement.ToolBar.SplitButtonDropDown.Checked);
				dropDownButtonHotChecked = GetRenderer(VisualStyleElement.ToolBar.SplitButtonDropDown.HotChecked);
				dropDownButtonDisabled = GetRenderer(VisualStyleElement.ToolBar.SplitButtonDropDown.Disabled);
				checkBoxNormal = GetRenderer(VisualStyleElement.Button.CheckBox.UncheckedNormal);
				checkBoxHot = GetRenderer(VisualStyleElement.Button.CheckBox.UncheckedHot);
				checkBoxPressed = GetRenderer(VisualStyleElement.Button.CheckBox.UncheckedPressed);
				checkBoxDisabled = GetRenderer(VisualStyleElement.Button.CheckBox.UncheckedDisabled);
				checkBoxCheckedNormal = GetRenderer(VisualStyleElement.Button.CheckBox.CheckedNormal);
				checkBoxCheckedHot = GetRenderer(VisualStyleElement.Button.CheckBox.CheckedHot);
				checkBoxCheckedPressed = GetRenderer(VisualStyleElement.Button.CheckBox.CheckedPressed);
				checkBoxCheckedDisabled = GetRenderer(VisualStyleElement.Button.CheckBox.CheckedDisabled);

				// vista and higher have explorer theme renderers
				if (Environment.OSVersion.Version.Major >= 6)
				{
					// On major version 6 or higher the Explorer-prefixed classes are addressed by
					// class name, part number and state number rather than by VisualStyleElement.
					textNormal = GetRenderer("Explorer::Edit", 6, 1);
					textHot = GetRenderer("Explorer::Edit", 6, 2);
					textFocused = GetRenderer("Explorer::Edit", 6, 3);
					textDisabled = GetRenderer("Explorer::Edit", 6, 4);

					comboBoxNormal = GetRenderer("Explorer::ComboBox", 4, 1);
					comboBoxHot = GetRenderer("Explorer::ComboBox", 4, 2);
					comboBoxFocused = GetRenderer("Explorer::ComboBox", 4, 3);
					comboBoxDisabled = GetRenderer("Explorer::ComboBox", 4, 4);

					comboBoxListNormal = GetRenderer("Explorer::ComboBox", 5, 1);
					comboBoxListHot = GetRenderer("Explorer::ComboBox", 5, 2);
					comboBoxListPressed = GetRenderer("Explorer::ComboBox", 5, 3);
					comboBoxListDisabled = GetRenderer("Explorer::ComboBox", 5, 4);

					comboBoxDropDownNormal = GetRenderer("Explorer::ComboBox", 6, 1);
					comboBoxDropDownHot = GetRenderer("Explorer::ComboBox", 6, 2);
					comboBoxDropDownPressed = GetRenderer("Explorer::ComboBox", 6, 3);
					comboBoxDropDownDisabled = GetRenderer("Explorer::ComboBox", 6, 4);

					// The numbers in the list and tree item groups are not in field order:
					// HotSelected uses state 6 and SelectedNoFocus state 5, so keep each field
					// with its own number when editing.
					listViewItemNormal = GetRenderer("Explorer::ListView", 1, 1);
					listViewItemHot = GetRenderer("Explorer::ListView", 1, 2);
					listViewItemSelected = GetRenderer("Explorer::ListView", 1, 3);
					listViewItemHotSelected = GetRenderer("Explorer::ListView", 1, 6);
					listViewItemSelectedNoFocus = GetRenderer("Explorer::ListView", 1, 5);

					treeViewItemNormal = GetRenderer("Explorer::TreeView", 1, 1);
					treeViewItemHot = GetRenderer("Explorer::TreeView", 1, 2);
					treeViewItemSelected = GetRenderer("Explorer::TreeView", 1, 3);
					treeViewItemSelectedNoFocus = GetRenderer("Explorer::TreeView", 1, 5);
					treeViewItemHotSelected = GetRenderer("Explorer::TreeView", 1, 6);

					// For the glyphs, opened and closed differ by state number and hot differs by
					// part number, unlike the item groups above where only the state varies.
					treeViewOpenedNormal = GetRenderer("Explorer::TreeView", 2, 2);
					treeViewOpenedHot = GetRenderer("Explorer::TreeView", 4, 2);
					treeViewClosedNormal = GetRenderer("Explorer::TreeView", 2, 1);
					treeViewClosedHot = GetRenderer("Explorer::TreeView", 4, 1);
				}
				else
				{
					// Before version 6 standard elements are reused: combo box bodies take text
					// box elements, combo list bodies take push button elements, and several
					// fields share one element.
					textNormal = GetRenderer(VisualStyleElement.TextBox.TextEdit.Normal);
					textHot = GetRenderer(VisualStyleElement.TextBox.TextEdit.Hot);
					textFocused = GetRenderer(VisualStyleElement.TextBox.TextEdit.Focused);
					textDisabled = GetRenderer(VisualStyleElement.TextBox.TextEdit.Disabled);

					comboBoxNormal = GetRenderer(VisualStyleElement.TextBox.TextEdit.Normal);
					comboBoxHot = GetRenderer(VisualStyleElement.TextBox.TextEdit.Hot);
					comboBoxFocused = GetRenderer(VisualStyleElement.TextBox.TextEdit.Focused);
					comboBoxDisabled = GetRenderer(VisualStyleElement.TextBox.TextEdit.Disabled);

					comboBoxListNormal = GetRenderer(VisualStyleElement.Button.PushButton.Normal);
					comboBoxListHot = GetRenderer(VisualStyleElement.Button.PushButton.Hot);
					comboBoxListPressed = GetRenderer(VisualStyleElement.Button.PushButton.Pressed);
					comboBoxListDisabled = GetRenderer(VisualStyleElement.Button.PushButton.Disabled);

					comboBoxDropDownNormal = GetRenderer(VisualStyleElement.ComboBox.DropDownButton.Normal);
					comboBoxDropDownHot = GetRenderer(VisualStyleElement.ComboBox.DropDownButton.Hot);
					comboBoxDropDownPressed = GetRenderer(VisualStyleElement.ComboBox.DropDownButton.Pressed);
					comboBoxDropDownDisabled = GetRenderer(VisualStyleElement.ComboBox.DropDownButton.Disabled);

					listViewItemNormal = GetRenderer(VisualStyleElement.ListView.Item.Normal);
					listViewItemHot = GetRenderer(VisualStyleElement.ListView.Item.Hot);
					listViewItemSelected = GetRenderer(VisualStyleElement.ListView.Item.Selected);
					listViewItemHotSelected = GetRenderer(VisualStyleElement.ListView.Item.Hot);
					listViewItemSelectedNoFocus = GetRenderer(VisualStyleElement.ListView.Item.SelectedNotFocus);

					treeViewItemNormal = GetRenderer(VisualStyleElement.TreeView.Item.Normal);
					treeViewItemHot = GetRenderer(VisualStyleElement.TreeView.Item.Hot);
					treeViewItemSelected = GetRenderer(VisualStyleElement.TreeView.Item.Selected);
					treeViewItemSelectedNoFocus = GetRenderer(VisualStyleElement.TreeView.Item.SelectedNotFocus);
					treeViewItemHotSelected = GetRenderer(VisualStyleElement.TreeView.Item.Selected);

					treeViewOpenedNormal = GetRenderer(VisualStyleElement.TreeView.Glyph.Opened);
					treeViewOpenedHot = GetRenderer(VisualStyleElement.TreeView.Glyph.Opened);
					treeViewClosedNormal = GetRenderer(VisualStyleElement.TreeView.Glyph.Closed);
					treeViewClosedHot = GetRenderer(VisualStyleElement.TreeView.Glyph.Closed);
				}

				// Scratch surface used only to get a Graphics for querying the glyph's drawing
				// size.
				using (var image = new Bitmap(256, 256))
				{
					using (Graphics g = Graphics.FromImage(image))
					{
						// If the opened glyph renderer could not be created, the size falls back
						// to 16 scaled by Dpi, the same as the path without visual styles.
						TreeViewToggleSize = treeViewOpenedNormal != null ? treeViewOpenedNormal.GetPartSize(g, ThemeSizeType.Draw) : new Size((int)(GraphicsExtensions.Dpi * 16), (int)(GraphicsExtensions.Dpi * 16));
					}
				}
			}
			else
			{
				// Truncated to int after scaling; the classic path in DrawTreeViewToggle advances
				// by the bitmap width rather than by this size.
				int treeViewSize = (int)(GraphicsExtensions.Dpi * 16);
				TreeViewToggleSize = new Size(treeViewSize, treeViewSize);
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the element cannot be created for the current
		/// theme, so one missing part does not abort the static constructor.
		/// </summary>
		private static VisualStyleRenderer GetRenderer(VisualStyleElement element)
		{
			try
			{
				return new VisualStyleRenderer(element);
			}
			catch
			{
			}

			return null;
		}

		/// <summary>
		/// Same as the element overload but addresses the theme by class name with explicit part
		/// and state numbers, as the Explorer classes need.
		/// </summary>
		private static VisualStyleRenderer GetRenderer(string className, int part, int state)
		{
			try
			{
				return new VisualStyleRenderer(className, part, state);
			}
			catch
			{
			}

			return null;
		}

		#endregion

		/// <summary>
		/// Unlike DrawTextBox it takes no state: it uses the normal text renderer, or a
		/// window-colored fill with a sunken 3D border in classic mode.
		/// </summary>
		public static void DrawTextBackground(this Graphics graphics, Rectangle bounds)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				textBackground.DrawBackground(graphics, bounds);
			}
			else
			{
				graphics.FillRectangle(SystemBrushes.Window, bounds);
				ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.Sunken);
			}
		}

		/// <summary>
		/// Maps a PushButtonState to its renderer; any state not listed in the switch draws
		/// nothing. In classic mode Hot is drawn like Normal because ButtonState has no hover
		/// value.
		/// </summary>
		public static void DrawButton(this Graphics graphics, Rectangle bounds, PushButtonState state)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				switch (state)
				{
					case PushButtonState.Normal:
						buttonNormal.DrawBackground(graphics, bounds);
						break;

					case PushButtonState.Hot:
						buttonHot.DrawBackground(graphics, bounds);
						break;

					case PushButtonState.Pressed:
						buttonPressed.DrawBackground(graphics, bounds);
						break;

					case PushButtonState.Disabled:
						buttonDisabled.DrawBackground(graphics, bounds);
						break;
				}
			}
			else
			{
				switch (state)
				{
					case PushButtonState.Normal:
					case PushButtonState.Hot:
						ControlPaint.DrawButton(graphics, bounds, ButtonState.Normal);
						break;

					case PushButtonState.Pressed:
						ControlPaint.DrawComboButton(graphics, bounds, ButtonState.Pushed);
						break;

					case PushButtonState.Disabled:
						ControlPaint.DrawComboButton(graphics, bounds, ButtonState.Inactive);
						break;
				}
			}
		}

		/// <summary>
		/// Collapses the flags into one state with priority disabled, then pressed, then hot, then
		/// normal; e.g. enabled with both mouseOver and mouseDown true yields Pressed.
		/// </summary>
		public static void DrawButton(this Graphics graphics, Rectangle bounds, bool enabled, bool mouseOver, bool mouseDown)
		{
			if (!enabled)
			{
				graphics.DrawButton(bounds, PushButtonState.Disabled);
			}
			else if (mouseDown)
			{
				graphics.DrawButton(bounds, PushButtonState.Pressed);
			}
			else if (mouseOver)
			{
				graphics.DrawButton(bounds, PushButtonState.Hot);
			}
			else
			{
				graphics.DrawButton(bounds, PushButtonState.Normal);
			}
		}

		/// <summary>
		/// Themed priority is disabled, pressed, checked, hot, normal, with checked plus mouseOver
		/// picking the hot-checked renderer. In classic mode nothing is drawn when disabled or
		/// idle, and mouseDown outranks mouseOver which outranks checked, so a hovered checked
		/// button shows a raised border rather than a sunken one.
		/// </summary>
		public static void DrawToolBarButton(this Graphics graphics, Rectangle bounds, bool enabled, bool mouseOver, bool mouseDown, bool _checked = false)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				if (!enabled)
				{
					toolBarButtonDisabled.DrawBackground(graphics, bounds);
				}
				else if (mouseDown)
				{
					toolBarButtonPressed.DrawBackground(graphics, bounds);
				}
				else if (_checked)
				{
					if (mouseOver)
					{
						toolBarButtonHotChecked.DrawBackground(graphics, bounds);
					}
					else
					{
						toolBarButtonChecked.DrawBackground(graphics, bounds);
					}
				}
				else if (mouseOver)
				{
					toolBarButtonHot.DrawBackground(graphics, bounds);
				}
				else
				{
					toolBarButtonNormal.DrawBackground(graphics, bounds);
				}
			}
			else
			{
				if (enabled)
				{
					if (mouseDown)
					{
						ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.SunkenOuter);
					}
					else if (mouseOver)
					{
						ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.RaisedInner);
					}
					else if (_checked)
					{
						ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.SunkenInner);
					}
				}
			}
		}

		/// <summary>
		/// Same state priority and classic borders as DrawToolBarButton, applied to the split
		/// button's drop-down arrow part.
		/// </summary>
		public static void DrawSplitDropDownButton(this Graphics graphics, Rectangle bounds, bool enabled, bool mouseOver, bool mouseDown, bool _checked = false)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				if (!enabled)
				{
					dropDownButtonDisabled.DrawBackground(graphics, bounds);
				}
				else if (mouseDown)
				{
					dropDownButtonPressed.DrawBackground(graphics, bounds);
				}
				else if (_checked)
				{
					if (mouseOver)
					{
						dropDownButtonHotChecked.DrawBackground(graphics, bounds);
					}
					else
					{
						dropDownButtonChecked.DrawBackground(graphics, bounds);
					}
				}
				else if (mouseOver)
				{
					dropDownButtonHot.DrawBackground(graphics, bounds);
				}
				else
				{
					dropDownButtonNormal.DrawBackground(graphics, bounds);
				}
			}
			else
			{
				if (enabled)
				{
					if (mouseDown)
					{
						ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.SunkenOuter);
					}
					else if (mouseOver)
					{
						ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.RaisedInner);
					}
					else if (_checked)
					{
						ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.SunkenInner);
					}
				}
			}
		}

		/// <summary>
		/// Starts the offset at zero and discards the advanced value.
		/// </summary>
		public static void DrawCheckBox(this Graphics graphics, Rectangle bounds, bool enabled, bool mouseOver, bool mouseDown, bool _checked)
		{
			int x = 0;

			graphics.DrawCheckBox(bounds, enabled, mouseOver, mouseDown, _checked, ref x);
		}

		/// <summary>
		/// Takes x by value so the caller's offset is left unchanged.
		/// </summary>
		public static void DrawCheckBox(this Graphics graphics, Rectangle bounds, bool enabled, bool mouseOver, bool mouseDown, bool _checked, int x)
		{
			graphics.DrawCheckBox(bounds, enabled, mouseOver, mouseDown, _checked, ref x);
		}

		/// <summary>
		/// Draws the glyph x pixels from the left of bounds, vertically centered using the
		/// CheckBoxSize height. Inside each checked branch the priority is disabled, pressed, hot,
		/// normal; drawing goes through CheckBoxRenderer, not the cached checkBox renderer fields.
		/// </summary>
		public static void DrawCheckBox(this Graphics graphics, Rectangle bounds, bool enabled, bool mouseOver, bool mouseDown, bool _checked, ref int x)
		{
			Point checkBoxLocation = new Point(bounds.Left + x, bounds.Top + bounds.Height.GetCenterOffset(CheckBoxSize.Height));

			if (_checked)
			{
				if (!enabled)
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.CheckedDisabled);
				}
				else if (mouseDown)
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.CheckedPressed);
				}
				else if (mouseOver)
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.CheckedHot);
				}
				else
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.CheckedNormal);
				}
			}
			else
			{
				if (!enabled)
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.UncheckedDisabled);
				}
				else if (mouseDown)
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.UncheckedPressed);
				}
				else if (mouseOver)
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.UncheckedHot);
				}
				else
				{
					CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, CheckBoxState.UncheckedNormal);
				}
			}

			// Advancing x lets the caller draw the next item just right of the box, e.g. x of 0
			// with a 13-pixel-wide glyph becomes 13.
			x += CheckBoxSize.Width;
		}

		/// <summary>
		/// Themed priority is disabled, focused, hot, normal; classic mode draws the same sunken
		/// window fill whatever the flags.
		/// </summary>
		public static void DrawTextBox(this Graphics graphics, Rectangle bounds, bool enabled, bool hot, bool focused)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				if (!enabled)
				{
					textDisabled.DrawBackground(graphics, bounds);
				}
				else if (focused)
				{
					textFocused.DrawBackground(graphics, bounds);
				}
				else if (hot)
				{
					textHot.DrawBackground(graphics, bounds);
				}
				else
				{
					textNormal.DrawBackground(graphics, bounds);
				}
			}
			else
			{
				graphics.FillRectangle(SystemBrushes.Window, bounds);
				ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.Sunken);
			}
		}

		/// <summary>
		/// The arrow strip is comboBoxDropDownWidth wide at the right edge of bounds; e.g. bounds
		/// at X 10 and width 120 with a 17-pixel strip put the strip at X 113. The body state comes
		/// from enabled, focused and hot, and the strip state separately from enabled,
		/// dropDownPressed and dropDownHot.
		/// </summary>
		public static void DrawComboBox(this Graphics graphics, Rectangle bounds, bool enabled, bool hot, bool focused, bool dropDownHot, bool dropDownPressed)
		{
			Rectangle dropDownButtonBounds = bounds.Clone();
			dropDownButtonBounds.Width = comboBoxDropDownWidth;
			dropDownButtonBounds.X += bounds.Width - comboBoxDropDownWidth;

			if (VisualStyleRenderer.IsSupported)
			{
				if (!enabled)
				{
					comboBoxDisabled.DrawBackground(graphics, bounds);
				}
				else if (focused)
				{
					comboBoxFocused.DrawBackground(graphics, bounds);
				}
				else if (hot)
				{
					comboBoxHot.DrawBackground(graphics, bounds);
				}
				else
				{
					comboBoxNormal.DrawBackground(graphics, bounds);
				}

				if (!enabled)
				{
					comboBoxDropDownDisabled.DrawBackground(graphics, dropDownButtonBounds);
				}
				else if (dropDownPressed)
				{
					comboBoxDropDownPressed.DrawBackground(graphics, dropDownButtonBounds);
				}
				else if (dropDownHot)
				{
					comboBoxDropDownHot.DrawBackground(graphics, dropDownButtonBounds);
				}
				else
				{
					comboBoxDropDownNormal.DrawBackground(graphics, dropDownButtonBounds);
				}
			}
			else
			{
				graphics.FillRectangle(SystemBrushes.Window, bounds);
				ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.Sunken);

				// Classic mode only distinguishes a pressed arrow; enabled, hot and focused do not
				// change the drawing.
				if (dropDownPressed)
				{
					ControlPaint.DrawComboButton(graphics, dropDownButtonBounds, ButtonState.Pushed);
				}
				else
				{
					ControlPaint.DrawComboButton(graphics, dropDownButtonBounds, ButtonState.Normal);
				}
			}
		}

		/// <summary>
		/// The whole body takes the disabled, pressed, hot or normal state, while the themed arrow
		/// strip on the right only switches between disabled and normal.
		/// </summary>
		public static void DrawComboBoxList(this Graphics graphics, Rectangle bounds, bool enabled, bool hot, bool pressed)
		{
			Rectangle dropDownButtonBounds = bounds.Clone();
			dropDownButtonBounds.Width = comboBoxDropDownWidth;
			dropDownButtonBounds.X += bounds.Width - comboBoxDropDownWidth;

			if (VisualStyleRenderer.IsSupported)
			{
				if (!enabled)
				{
					comboBoxListDisabled.DrawBackground(graphics, bounds);
				}
				else if (pressed)
				{
					comboBoxListPressed.DrawBackground(graphics, bounds);
				}
				else if (hot)
				{
					comboBoxListHot.DrawBackground(graphics, bounds);
				}
				else
				{
					comboBoxListNormal.DrawBackground(graphics, bounds);
				}


				if (!enabled)
				{
					comboBoxDropDownDisabled.DrawBackground(graphics, dropDownButtonBounds);
				}
				else
				{
					comboBoxDropDownNormal.DrawBackground(graphics, dropDownButtonBounds);
				}
			}
			else
			{
				graphics.FillRectangle(SystemBrushes.Window, bounds);
				ControlPaint.DrawBorder3D(graphics, bounds, Border3DStyle.Sunken);

				// Here the body's pressed flag also drives the classic arrow button.
				if (pressed)
				{
					ControlPaint.DrawComboButton(graphics, dropDownButtonBounds, ButtonState.Pushed);
				}
				else
				{
					ControlPaint.DrawComboButton(graphics, dropDownButtonBounds, ButtonState.Normal);
				}
			}
		}

		/// <summary>
		/// Draws only the arrow button filling bounds, without cutting a strip; themed priority is
		/// disabled, pressed, hot, normal.
		/// </summary>
		public static void DrawComboBoxButton(this Graphics graphics, Rectangle bounds, bool enabled, bool hot, bool pressed)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				if (!enabled)
				{
					comboBoxDropDownDisabled.DrawBackground(graphics, bounds);
				}
				else if (pressed)
				{
					comboBoxDropDownPressed.DrawBackground(graphics, bounds);
				}
				else if (hot)
				{
					comboBoxDropDownHot.DrawBackground(graphics, bounds);
				}
				else
				{
					comboBoxDropDownNormal.DrawBackground(graphics, bounds);
				}
			}
			else
			{
				if (pressed)
				{
					ControlPaint.DrawComboButton(graphics, bounds, ButtonState.Pushed);
				}
				else
				{
					ControlPaint.DrawComboButton(graphics, bounds, ButtonState.Normal);
				}
			}
		}

		/// <summary>
		/// Any DrawState value not listed in a switch draws nothing, leaving whatever background is
		/// already there.
		/// </summary>
		public static void DrawListViewItemBackground(this Graphics graphics, Rectangle bounds, DrawState state)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				switch (state)
				{
					case DrawState.HotSelected:
						listViewItemHotSelected.DrawBackground(graphics, bounds);
						break;

					case DrawState.SelectedNotFocused:
						listViewItemSelectedNoFocus.DrawBackground(graphics, bounds);
						break;

					case DrawState.Selected:
						listViewItemSelected.DrawBackground(graphics, bounds);
						break;

					case DrawState.Hot:
						listViewItemHot.DrawBackground(graphics, bounds);
						break;
				}
			}
			else
			{
				switch (state)
				{
					case DrawState.Selected:
					case DrawState.HotSelected:
						graphics.FillRectangle(SystemBrushes.Highlight, bounds);
						break;

					case DrawState.SelectedNotFocused:
						graphics.FillRectangle(SystemBrushes.Control, bounds);
						break;

					case DrawState.Hot:
						// Alpha 128 of 255 makes the highlight about half transparent so the
						// underlying background shows through.
						SolidBrush brush = new SolidBrush(Color.FromArgb(128, SystemColors.Highlight));
						graphics.FillRectangle(brush, bounds);
						break;
				}
			}
		}

		/// <summary>
		/// Themed priority is hot selection, then unfocused selection, then focused selection; an
		/// unselected hot item gets the hot background and any other unselected item draws nothing.
		/// Classic mode ignores hot and fills only selected items, using the control color when
		/// unfocused and the highlight color when focused.
		/// </summary>
		public static void DrawListViewItemBackground(this Graphics graphics, Rectangle bounds, bool hot, bool selected, bool focused)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				if (selected)
				{
					if (hot)
					{
						listViewItemHotSelected.DrawBackground(graphics, bounds);
					}
					else if (!focused)
					{
						listViewItemSelectedNoFocus.DrawBackground(graphics, bounds);
					}
					else
					{
						listViewItemSelected.DrawBackground(graphics, bounds);
					}
				}
				else if (hot)
				{
					listViewItemHot.DrawBackground(graphics, bounds);
				}
			}
			else if (selected)
			{
				if (!focused)
				{
					graphics.FillRectangle(SystemBrushes.Control, bounds);
				}
				else
				{
					graphics.FillRectangle(SystemBrushes.Highlight, bounds);
				}
			}
		}

		/// <summary>
		/// Same priority as the list view flag overload but with tree item renderers; classic mode
		/// fills selected items with the highlight color whatever the focus and hot flags.
		/// </summary>
		public static void DrawTreeViewItemBackground(this Graphics graphics, Rectangle bounds, bool hot, bool selected, bool focused)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				if (selected)
				{
					if (hot)
					{
						treeViewItemHotSelected.DrawBackground(graphics, bounds);
					}
					else if (focused)
					{
						treeViewItemSelected.DrawBackground(graphics, bounds);
					}
					else
					{
						treeViewItemSelectedNoFocus.DrawBackground(graphics, bounds);
					}
				}
				else if (hot)
				{
					treeViewItemHot.DrawBackground(graphics, bounds);
				}
			}
			else if (selected)
			{
				Color selectedColor = Color.Transparent;
				if (selected)
				{
					selectedColor = SystemColors.Highlight;
				}

				SolidBrush brush = new SolidBrush(selectedColor);
				graphics.FillRectangle(brush, bounds);
			}
		}

		/// <summary>
		/// Starts x at zero and discards the advanced offset.
		/// </summary>
		public static void DrawTreeViewToggle(this Graphics graphics, Rectangle bounds, bool expanded, bool hot)
		{
			int x = 0;
			graphics.DrawTreeViewToggle(bounds, expanded, hot, ref x);
		}

		/// <summary>
		/// Themed mode draws the glyph at TreeViewToggleSize, x pixels in from the left of bounds
		/// and vertically centered, then advances x by that width. Classic mode draws a plus or
		/// minus bitmap through a DrawImage overload taking bounds and x, then advances x by the
		/// bitmap width.
		/// </summary>
		public static void DrawTreeViewToggle(this Graphics graphics, Rectangle bounds, bool expanded, bool hot, ref int x)
		{
			if (VisualStyleRenderer.IsSupported)
			{
				int y = bounds.Y + bounds.Height.GetCenterOffset(TreeViewToggleSize.Height);
				Point location = new Point(bounds.X + x, y);
				Rectangle iconBounds = new Rectangle(location, TreeViewToggleSize);

				if (expanded)
				{
					if (hot)
					{
						treeViewOpenedHot.DrawBackground(graphics, iconBounds);
					}
					else
					{
						treeViewOpenedNormal.DrawBackground(graphics, iconBounds);
					}
				}
				else
				{
					if (hot)
					{
						treeViewClosedHot.DrawBackground(graphics, iconBounds);
					}
					else
					{
						treeViewClosedNormal.DrawBackground(graphics, iconBounds);
					}
				}

				x += iconBounds.Width;
			}
			else
			{
				// tree_plus is used when collapsed; tree_minus replaces it when expanded.
				Bitmap toggleImage = Resources.tree_plus;
				if (expanded)
				{
					toggleImage = Resources.tree_minus;
				}

				graphics.DrawImage(toggleImage, bounds, x);

				x += toggleImage.Width;
			}
		}

		/// <summary>
		/// Compares each axis on its own rather than straight-line distance, and needs strictly
		/// more than the threshold; e.g. with a threshold of 4, moving 5 right and 0 down starts a
		/// drag while 4 and 4 does not.
		/// </summary>
		public static bool ShouldBeginDragDrop(this Point start, Point location)
		{
			return Math.Abs(location.X - start.X) > dragDistance || Math.Abs(location.Y - start.Y) > dragDistance;
		}
	}
}
