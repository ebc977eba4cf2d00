/*
 * A text box with a drop-down button whose context menu lists either loaded objects or command
 * actions, each held in its menu item's Tag. Clicking an object item selects it: its text goes
 * into the box, the box's Tag points at that menu item, and the item may be checked. Typing
 * renames the tagged item at once. Enter, focus loss, or the parent form closing with OK runs
 * ChangeText. ChangeText offers the edit through TextChanging, then either writes it to the
 * object's string property chosen in LoadObjects or restores the old text.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using MivaTro.Enterprise.Infrastructure.Extensions;
    using MivaTro.Enterprise.Infrastructure.Objects;
    using MivaTro.Enterprise.Infrastructure.Properties;

    public class TextBoxDropDown : UserControl
    {
        #region Private Fields

        private IContainer components;
        private TextBox textBox;
        private Button button;
        private ContextMenuStrip contextMenuStrip;
        private object selectedObject;
        /// <summary>
        /// Records whether the last button click opened the menu, so the next click hides it; an
        /// item click or the button losing focus resets it.
        /// </summary>
        private bool menuIsShowing;
        /// <summary>
        /// The public string property named in LoadObjects; null when the type has none, which
        /// leaves the menu empty and stops ChangeText from writing edits back.
        /// </summary>
        private PropertyInfo propertyInfo;
        private bool checkSelectedItems = true;

        private ToolTip tooltip;
        #endregion Private Fields

        #region Public Constructors

        public TextBoxDropDown()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            contextMenuStrip.ShowImageMargin = false;
            contextMenuStrip.Margin = new Padding(0);
            Height = textBox.Height;
            textBox.PreviewKeyDown += textBox_PreviewKeyDown;
            textBox.LostFocus += textBox_LostFocus;
            tooltip = new ToolTip();
            // The tip is attached to the user control itself; the Tooltip property reads and
            // writes this entry.
            tooltip.SetToolTip(this, string.Empty);
        }

        #endregion Public Constructors

        #region Public Events

        public event ToolStripItemClickedEventHandler ItemClicked;

        public event Action<object> ObjectRemoved;

        /// <summary>
        /// Handlers may set Change to false to reject an edit, and ChangeText then restores the old
        /// text.
        /// </summary>
        public event EventHandler<TextChangingEventArgs> TextChanging;

        /// <summary>
        /// Declared anew, so it hides Control.TextChanged; it is raised only after an accepted edit
        /// is written into the object, and subscribers through a Control reference get the base
        /// event instead.
        /// </summary>
        public event EventHandler TextChanged;

        public event EventHandler SelectedObjectChanged;

        #endregion Public Events

        #region Public Properties

        [Browsable(false)]
        public object SelectedObject
        {
            get
            {
                return selectedObject;
            }

            set
            {
                // The handler is detached because the box text is set before its Tag moves to the
                // new item; left attached, it would rename the previously selected item to the new
                // item's text.
                textBox.TextChanged -= textBox_TextChanged;
                bool selectionChanged = false;

                foreach (object i in Items)
                {
                    if (i is ToolStripMenuItem)
                    {
                        ToolStripMenuItem menuItem = i as ToolStripMenuItem;
                        // A match needs the same runtime type and Equals; a null or unmatched
                        // value leaves text, selection and checks unchanged and raises nothing.
                        if (value != null && menuItem.Tag != null && menuItem.Tag.GetType() == value.GetType() && menuItem.Tag.Equals(value))
                        {
                            ClearAllCheckedItems();
                            if (CheckSelectedItems)
                                menuItem.Checked = true;
                            textBox.Text = menuItem.Text;
                            textBox.Tag = menuItem;
                            selectedObject = value;
                            selectionChanged = true;
                            break;
                        }
                    }
                }
                // Raised on every match, even when the same object is selected again.
                if (selectionChanged)
                    SelectedObjectChanged.DynamicRaise(this, EventArgs.Empty);
                textBox.TextChanged += textBox_TextChanged;
            }
        }

        public bool CheckSelectedItems
        {
            get
            {
                return checkSelectedItems;
            }

            // Turning this on checks the first item whose tag equals the selected object; turning
            // it off unchecks every menu item.
            set
            {
                checkSelectedItems = value;
                if (checkSelectedItems)
                {
                    if (selectedObject == null)
                    {
                        return;
                    }

                    foreach (ToolStripMenuItem menuItem in Items.OfType<ToolStripMenuItem>().Select(item => item).Where(menuItem => selectedObject.Equals(menuItem.Tag)))
                    {
                        menuItem.Checked = true;
                        return;
                    }
                }
                else
                {
                    ClearAllCheckedItems();
                }
            }
        }

        public bool ReadOnlyText
        {
            get
            {
                return textBox.ReadOnly;
            }
            set
            {
                textBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// Writing also renames the selected menu item, but not the object behind it; the object
        /// changes only in ChangeText.
        /// </summary>
        public override string Text
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                new TextChangingEventArgs(value);
                textBox.Text = value;
                if (textBox.Tag is ToolStripMenuItem)
                {
                    (textBox.Tag as ToolStripMenuItem).Text = value;
                }
            }
        }

        public virtual Image DropDownImage
        {
            get { return button.Image; }
            set { button.Image = value ?? Resources.down; }
        }

        public virtual string Tooltip
        {
            get { return tooltip.GetToolTip(this); }
            set { tooltip.SetToolTip(this, value); }
        }

        /// <summary>
        /// Compared by exact runtime type, so items tagged with a derived type are neither selected
        /// by a click nor edited by ChangeText.
        /// </summary>
        [Browsable(false)]
        public Type SelectableObjectType { get; set; }

        public ToolStripItemCollection Items
        {
            get
            {
                return contextMenuStrip.Items;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            RegisterFormClosingEvent();
        }

        #endregion Protected Methods

        #region Public Methods

        public void AddSeperator()
        {
            Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// The Action is stored as the item's tag, which the menu click handler recognises.
        /// </summary>
        public ToolStripMenuItem AddCommand(string text, System.Action command)
        {
            ToolStripMenuItem item = new ToolStripMenuItem { Text = text, Tag = command, Enabled = true };
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Replaces every item, commands and separators included, with one item per object: its
        /// text comes from the named string property, and its tooltip from a string ToolTipText
        /// property if the type has one. If objects is null or the named property is not a public
        /// string, such as an int Name, the menu is left empty, though SelectableObjectType is
        /// still set.
        /// </summary>
        public void LoadObjects<T>(ListObject<T> objects, string property)
        {
            SelectableObjectType = typeof(T);
            PropertyInfo[] properties = SelectableObjectType.GetProperties();

            propertyInfo = properties.FirstOrDefault(info => info.Name == property && info.PropertyType == typeof(string));

            PropertyInfo toolTipProperty = properties.FirstOrDefault(info => info.Name == "ToolTipText" && info.PropertyType == typeof(string));

            Items.Clear();
            if (objects == null || propertyInfo == null)
                return;
            foreach (T menuContent in objects)
            {
                string menuItemText = (string)propertyInfo.GetValue(menuContent, null);
                ToolStripItem item = Items.Add(menuItemText);
                item.Tag = menuContent;
                item.ToolTipText = toolTipProperty != null ? (string)toolTipProperty.GetValue(menuContent, null) : string.Empty;
            }
        }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Public Methods
        #region Private Methods

        private void ClearAllCheckedItems()
        {
            foreach (object i in Items)
            {
                if (i is ToolStripMenuItem)
                {
                    (i as ToolStripMenuItem).Checked = false;
                }
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close commits a pending edit; other results leave the object untouched.
            if (sender is Form && (sender as Form).DialogResult == DialogResult.OK)
            {
                ChangeText();
            }
        }

        private void RegisterFormClosingEvent()
        {
            if (ParentForm != null)
            {
                // Removing before adding keeps a single handler when the parent changes within the
                // same form.
                ParentForm.FormClosing -= OnFormClosing;
                ParentForm.FormClosing += OnFormClosing;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Height is pinned to the text box and the button is matched to it, so heights set
            // from outside are overridden.
            Height = textBox.Height;
            button.Height = textBox.Height;
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (!menuIsShowing)
            {
                contextMenuStrip.Width = Width;
                contextMenuStrip.Show(this, new Point(0, Height));
                menuIsShowing = true;
            }
            else
            {
                contextMenuStrip.Hide();
                menuIsShowing = false;
            }
        }

        /// <summary>
        /// Removes the first menu item whose tag has obj's runtime type and equals it, raises
        /// ObjectRemoved with obj, and reports whether one was found. Breaking right after the
        /// removal stops the loop from continuing over the changed collection.
        /// </summary>
        public bool Remove(object obj)
        {
            bool found = false;
            foreach (ToolStripItem item in Items)
            {
                if (item is ToolStripMenuItem)
                {
                    ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                    // Items without a tag are skipped.
                    if (menuItem.Tag != null && menuItem.Tag.GetType() == obj.GetType() && menuItem.Tag.Equals(obj))
                    {
                        Items.Remove(item);
                        found = true;
                        break;
                    }
                }
            }
            if (found)
                ObjectRemoved.DynamicRaise(obj);
            return found;
        }

        /// <summary>
        /// Unlike Remove and the SelectedObject setter, this matches by Equals alone, with no
        /// runtime type check; null gives false.
        /// </summary>
        public bool Contains(object obj)
        {
            if (obj != null)
                return Items.OfType<ToolStripMenuItem>().Select(item => item).Any(menuItem => obj.Equals(menuItem.Tag));

            return false;
        }

        /// <summary>
        /// Renames the selected menu item live as the user types; the object itself changes only in
        /// ChangeText.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (textBox.Tag is ToolStripMenuItem)
            {
                (textBox.Tag as ToolStripMenuItem).Text = textBox.Text;
            }
        }

        /// <summary>
        /// Worked example: an object whose property reads Red is edited to Crimson. The texts
        /// differ, so TextChanging is raised with Change true by default. If Change stays true, the
        /// property is set to Crimson and TextChanged is raised; if a handler clears it, the box
        /// and item revert to Red. If the tag is not of SelectableObjectType, the comparison text
        /// is empty and an accepted edit writes nothing.
        /// </summary>
        private void ChangeText()
        {
            if (textBox.Tag is ToolStripMenuItem)
            {
                ToolStripMenuItem item = textBox.Tag as ToolStripMenuItem;

                string itemTagText = (item.Tag.GetType() == SelectableObjectType && propertyInfo != null) ? (string)propertyInfo.GetValue(item.Tag, null) : string.Empty;

                if (itemTagText != textBox.Text)
                {
                    TextChangingEventArgs args = new TextChangingEventArgs(textBox.Text);
                    TextChanging.DynamicRaise(this, args);
                    if (args.Change)
                    {
                        if (item.Tag.GetType() == SelectableObjectType && propertyInfo != null)
                        {
                            propertyInfo.SetValue(item.Tag, textBox.Text, null);
                            TextChanged.DynamicRaise(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        textBox.Text = item.Text = itemTagText;
                    }
                }
            }
        }

        private void textBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ChangeText();
            }
        }

        private void textBox_LostFocus(object sender, EventArgs e)
        {
            ChangeText();
        }

        private void contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            menuIsShowing = false;
            // Selection is applied before a command runs or ItemClicked is raised, so their
            // handlers see the new SelectedObject.
            if (e.ClickedItem is ToolStripMenuItem && e.ClickedItem.Tag != null &&
                e.ClickedItem.Tag.GetType() == SelectableObjectType)
                SelectedObject = e.ClickedItem.Tag;

            // A command item runs its Action and does not raise ItemClicked.
            if (e.ClickedItem.Tag is System.Action)
            {
                (e.ClickedItem.Tag as System.Action).DynamicInvoke();
            }
            else
            {
                ItemClicked.DynamicRaise(this, e);
            }
        }

        private void button_Leave(object sender, EventArgs e)
        {
            menuIsShowing = false;
        }

        /// <summary>
        /// The context menu is created with components, so disposing components in Dispose disposes
        /// the menu too. The text box TextChanged hook added here is the one the SelectedObject
        /// setter detaches and reattaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox = new System.Windows.Forms.TextBox();
            this.button = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(112, 20);
            this.textBox.TabIndex = 0;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // button
            // 
            this.button.Dock = System.Windows.Forms.DockStyle.Right;
            this.button.Image = global::MivaTro.Enterprise.Infrastructure.Properties.Resources.down;
            this.button.Location = new System.Drawing.Point(111, 0);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(20, 22);
            this.button.TabIndex = 1;
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            this.button.Leave += new System.EventHandler(this.button_Leave);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowCheckMargin = true;
            this.contextMenuStrip.Size = new System.Drawing.Size(83, 4);
            this.contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
            // 
            // TextBoxDropDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button);
            this.Controls.Add(this.textBox);
            this.Name = "TextBoxDropDown";
            this.Size = new System.Drawing.Size(131, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Private Methods


    }

    public class TextChangingEventArgs : EventArgs
    {
        public TextChangingEventArgs(string text)
        {
            Text = text;
            // Change starts true, so an edit is accepted unless a TextChanging handler clears it.
            Change = true;
        }

        public string Text { get; private set; }
        public bool Change { get; set; }
    }
}
