// Stand-in for the root Infragistics.Win namespace (appearances, value lists, UI elements, editors, enums): plain WinForms underneath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    // The keyed list behind the tab, toolbar, list tool item and status panel collections: by index or by key (case ignored); a missing key throws.
    public abstract class KeyedItems<T> : IEnumerable<T> where T : class
    {
        protected readonly List<T> items = new List<T>();
        private readonly Func<T, string> keyOf;
        private readonly string what;

        protected KeyedItems(Func<T, string> keyOf, string what) { this.keyOf = keyOf; this.what = what; }

        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }
        public T this[string key]
        {
            get
            {
                T item = items.Find(i => string.Equals(keyOf(i), key, StringComparison.OrdinalIgnoreCase));
                if (item == null) throw new KeyNotFoundException("No " + what + " with key '" + key + "'.");
                return item;
            }
        }

        public bool Exists(string key) { return items.Exists(i => string.Equals(keyOf(i), key, StringComparison.OrdinalIgnoreCase)); }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public enum DefaultableBoolean { Default, True, False }
    public enum GradientAlignment { Default, Element, Form, Container, Client }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, DiagonalDownRight }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand, WindowsVista }
    public enum TextPlacement { Default, Right, Left, BelowImage, AboveRight, Beneath }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Inset, Raised, InsetSoft, RaisedSoft, Rounded1, Rounded4, WindowsVista }
    public enum ValueListDisplayStyle { Default, DisplayText, Picture, DisplayTextAndPicture, ImageOnly }
    public enum ValueListSortStyle { None, Ascending, Descending, AscendingByValue, DescendingByValue }
    public enum ConversionDirection { EditorToOwner, OwnerToEditor, DisplayToEditor, EditorToDisplay }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007 }

    // Font settings kept as data; the "...AsString" forms are the designer spelling of the same values.
    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Underline { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public string BoldAsString { get { return Bold.ToString(); } set { Bold = Parse(value); } }
        public string ItalicAsString { get { return Italic.ToString(); } set { Italic = Parse(value); } }
        public string UnderlineAsString { get { return Underline.ToString(); } set { Underline = Parse(value); } }

        private static DefaultableBoolean Parse(string value)
        {
            DefaultableBoolean result;
            return Enum.TryParse(value, true, out result) ? result : DefaultableBoolean.Default;
        }
    }

    // Colours, fonts and images are stored only; the stand-in controls draw with plain WinForms.
    public class Appearance
    {
        private FontData fontData = new FontData();
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColorDisabled { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderColor { get; set; }
        public Cursor Cursor { get; set; }
        public FontData FontData { get { return fontData; } }
        public Color ForeColor { get; set; }
        public object Image { get; set; }
        public Image ImageBackground { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public string TextHAlignAsString { get { return TextHAlign.ToString(); } set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); } }
        public string TextVAlignAsString { get { return TextVAlign.ToString(); } set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); } }
    }

    // Appearance properties that are created on first read, as callers set their members without assigning one first.
    internal class AppearanceSet
    {
        private readonly Dictionary<string, Appearance> items = new Dictionary<string, Appearance>();

        public Appearance this[string name]
        {
            get
            {
                Appearance appearance;
                if (!items.TryGetValue(name, out appearance)) items[name] = appearance = new Appearance();
                return appearance;
            }
            set { items[name] = value; }
        }
    }

    // What a cell edits with: a check box for boolean columns, text otherwise.
    public class CheckEditor { }
    /// <summary>
    /// EditorWithText, like CheckEditor above, has an empty body in this stub. The Infragistics
    /// editors are embeddable editors that carry their own value, drawing and editing members.
    /// </summary>
    public class EditorWithText { }

    public interface IEditorDataFilter
    {
        object Convert(EditorDataFilterConvertArgs args);
    }

    public class EditorDataFilterConvertArgs
    {
        public EditorDataFilterConvertArgs(ConversionDirection direction, object value)
        {
            Direction = direction;
            Value = value;
        }
        public ConversionDirection Direction { get; private set; }
        public object Value { get; private set; }
        public bool Handled { get; set; }
    }

    public interface ISelectionManager
    {
        void SetPivotItem(ISelectableItem item, bool shiftKeyDown);
    }

    // A spot on a control carrying the objects it shows (cell, row, column, header) as context.
    public class UIElement
    {
        private readonly List<object> contexts = new List<object>();

        public UIElement(Control control, Rectangle rect, params object[] contexts)
        {
            Control = control;
            Rect = rect;
            foreach (object o in contexts)
            {
                if (o != null) this.contexts.Add(o);
            }
        }

        public Control Control { get; private set; }
        public Rectangle Rect { get; private set; }
        public UIElement Parent { get; internal set; }
        internal Func<Point, UIElement> HitTest { get; set; }

        /// <summary>
        /// When no HitTest delegate is set, this stub returns only itself if the point lies in
        /// Rect, because it keeps no child elements. Infragistics' UIElement instead searches its
        /// child elements and returns the innermost one that contains the point.
        /// </summary>
        public virtual UIElement ElementFromPoint(Point point)
        {
            return HitTest != null ? HitTest(point) : (Rect.Contains(point) ? this : null);
        }

        public object GetContext(Type type)
        {
            return GetContext(type, true);
        }

        public object GetContext(Type type, bool checkParentElementContexts)
        {
            foreach (object o in contexts)
            {
                if (type.IsInstanceOfType(o)) return o;
            }
            return checkParentElementContexts && Parent != null ? Parent.GetContext(type, true) : null;
        }
    }

    public class ImageUIElement : UIElement
    {
        public ImageUIElement(Control control, Rectangle rect, params object[] contexts) : base(control, rect, contexts) { }
    }

    public class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; private set; }
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    public interface IValueList
    {
        int ItemCount { get; }
        object GetValue(int index);
        string GetText(int index);
    }

    public class ValueListItem
    {
        private readonly Appearance appearance = new Appearance();
        private string displayText;

        public ValueListItem() { }
        public ValueListItem(object dataValue) { DataValue = dataValue; }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; this.displayText = displayText; }

        public object DataValue { get; set; }
        public string DisplayText
        {
            get { return displayText ?? (DataValue == null ? "" : DataValue.ToString()); }
            set { displayText = value; }
        }
        public Appearance Appearance { get { return appearance; } }
        public object Tag { get; set; }
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();

        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }

        public ValueListItem Add(object dataValue)
        {
            return Add(new ValueListItem(dataValue));
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            return Add(new ValueListItem(dataValue, displayText));
        }

        public ValueListItem Add(ValueListItem item)
        {
            items.Add(item);
            return item;
        }

        public void AddRange(ValueListItem[] newItems) { items.AddRange(newItems); }
        public void Insert(int index, ValueListItem item) { items.Insert(index, item); }
        public void Remove(ValueListItem item) { items.Remove(item); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Clear() { items.Clear(); }
        public bool Contains(ValueListItem item) { return items.Contains(item); }

        // Looks an item up by its display text.
        public int IndexOf(string displayText)
        {
            return items.FindIndex(i => i.DisplayText == displayText);
        }

        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
        public IEnumerator<ValueListItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    // A list of data values with display texts, used for code-to-text lookups in grid columns and combo tools.
    public class ValueList : IValueList
    {
        private readonly ValueListItemsCollection items = new ValueListItemsCollection();
        private readonly Appearance appearance = new Appearance();

        public ValueList() { }
        public ValueList(int key) { Key = key.ToString(); }
        public ValueList(string key) { Key = key; }

        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get { return items; } }
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public ValueListSortStyle SortStyle { get; set; }
        public Appearance Appearance { get { return appearance; } }
        public object Tag { get; set; }
        public int ItemCount { get { return items.Count; } }

        public object GetValue(int index) { return items[index].DataValue; }
        public string GetText(int index) { return items[index].DisplayText; }

        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in items)
            {
                if (Equals(item.DataValue, dataValue) || (item.DataValue != null && dataValue != null && item.DataValue.ToString() == dataValue.ToString())) return item;
            }
            return null;
        }

        public string GetText(object dataValue)
        {
            ValueListItem item = FindByDataValue(dataValue);
            return item == null ? null : item.DisplayText;
        }
    }
}

namespace Infragistics.Win.Layout
{
    public enum GridBagLayoutAllowMoving { None, AllowAll, WithinGroupOnly }
}
