// Stand-in for the CAD program's API (namespace SolidWorks.Interop.sldworks). The CAD program is a host
// and is not rebuilt: this keeps one document with the types and members the chain-dimension command
// calls. A drawing has a sheet with a scale, an active view with a position, the entities its caller
// places, the selection as picks (object, type, point), the dimensions placed between two selected
// entities, preference toggles, selection filters, and a task pane that records the window it gets.
// Its one member for the host's part is SldWorks.Pick: what the user's click would do.
using System;
using System.Collections.Generic;
using System.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public delegate int DDrawingDocEvents_NewSelectionNotifyEventHandler();
    public delegate int DDrawingDocEvents_DestroyNotifyEventHandler();

    /// <summary>The application: the active document, preferences and selection filters.</summary>
    public class SldWorks
    {
        private readonly Dictionary<int, bool> toggles = new Dictionary<int, bool>();
        private readonly SortedSet<int> filters = new SortedSet<int>();
        private bool applyFilter;

        public object ActiveDoc { get; set; }

        public TaskpaneView CreateTaskpaneView2(string bitmap, string toolTip)
        {
            return new TaskpaneView();
        }

        public bool GetUserPreferenceToggle(int userPreferenceToggle)
        {
            bool value;
            return toggles.TryGetValue(userPreferenceToggle, out value) && value;
        }

        public void SetUserPreferenceToggle(int userPreferenceToggle, bool onFlag)
        {
            toggles[userPreferenceToggle] = onFlag;
        }

        public bool GetApplySelectionFilter()
        {
            return applyFilter;
        }

        public void SetApplySelectionFilter(bool state)
        {
            applyFilter = state;
        }

        /// <summary>The types whose filter is on, or DBNull when there is none.</summary>
        public object GetSelectionFilters()
        {
            return filters.Count == 0 ? (object)DBNull.Value : filters.ToArray();
        }

        public void SetSelectionFilters(object selType, bool state)
        {
            foreach (int type in (int[])selType)
            {
                if (state)
                {
                    filters.Add(type);
                }
                else
                {
                    filters.Remove(type);
                }
            }
        }

        /// <summary>
        /// The user's click at (x, y) on the active drawing's sheet: the entity there is added to the
        /// selection, when the selection filter lets its type through, and the drawing tells its
        /// listeners. Returns whether something was selected.
        /// </summary>
        public bool Pick(double x, double y)
        {
            DrawingDoc drawing = ActiveDoc as DrawingDoc;
            Entity entity = drawing == null ? null : drawing.EntityAt(x, y);
            if (entity == null || (applyFilter && !filters.Contains((int)entity.Type)))
            {
                return false;
            }
            drawing.Selection.Add(entity, (int)entity.Type, x, y, true);
            drawing.OnNewSelection();
            return true;
        }
    }

    /// <summary>An entity placed on a document's sheet by the caller: its type and its position.</summary>
    public class Entity
    {
        private readonly ModelDoc2 model;

        public Entity(ModelDoc2 model, swSelectType_e type, double x, double y)
        {
            this.model = model;
            Type = type;
            X = x;
            Y = y;
        }

        public swSelectType_e Type { get; private set; }
        public double X { get; private set; }
        public double Y { get; private set; }

        /// <summary>Adds this entity to its document's selection, or makes it the only one selected.</summary>
        public bool Select4(bool append, object data)
        {
            model.Selection.Add(this, (int)Type, X, Y, append);
            return true;
        }
    }

    /// <summary>A document: its entities, selection, dimensions and document preferences.</summary>
    public class ModelDoc2
    {
        /// <summary>How far from an entity a point may lie and still hit it.</summary>
        private const double HIT = 0.002;
        private readonly int docType;

        public ModelDoc2(swDocumentTypes_e type)
        {
            docType = (int)type;
            Extension = new ModelDocExtension(this);
            Selection = new SelectionMgr();
        }

        /// <summary>The entities on the sheet; the caller places them.</summary>
        public List<Entity> Entities { get; } = new List<Entity>();

        /// <summary>The dimensions placed, in order.</summary>
        public List<DisplayDimension> Dimensions { get; } = new List<DisplayDimension>();

        internal SelectionMgr Selection { get; private set; }

        public ModelDocExtension Extension { get; private set; }

        public object SelectionManager
        {
            get { return Selection; }
        }

        /// <summary>The document type (swDocumentTypes_e).</summary>
        public new int GetType()
        {
            return docType;
        }

        internal Entity EntityAt(double x, double y)
        {
            return Entities.Where(e => Math.Abs(e.X - x) <= HIT && Math.Abs(e.Y - y) <= HIT)
                .OrderBy(e => Math.Abs(e.X - x) + Math.Abs(e.Y - y)).FirstOrDefault();
        }

        public DisplayDimension AddHorizontalDimension2(double x, double y, double z)
        {
            return AddDimension(true, x, y);
        }

        public DisplayDimension AddVerticalDimension2(double x, double y, double z)
        {
            return AddDimension(false, x, y);
        }

        /// <summary>A dimension between the two selected entities, its text at (x, y); null otherwise.</summary>
        private DisplayDimension AddDimension(bool horizontal, double x, double y)
        {
            List<Entity> selected = Selection.Objects.OfType<Entity>().ToList();
            if (selected.Count != 2)
            {
                return null;
            }
            double value = horizontal ? Math.Abs(selected[1].X - selected[0].X) : Math.Abs(selected[1].Y - selected[0].Y);
            int number = Dimensions.Count == 0 ? 1 : Dimensions.Max(d => d.Number) + 1;
            DisplayDimension dimension = new DisplayDimension(this, number, horizontal, value, x, y);
            Dimensions.Add(dimension);
            return dimension;
        }

        /// <summary>Lines up the selected dimensions: horizontal ones on one height, vertical ones on one x.</summary>
        public void AlignDimensions()
        {
            List<DisplayDimension> selected = Selection.Objects.OfType<DisplayDimension>().ToList();
            foreach (DisplayDimension d in selected)
            {
                if (d.Horizontal)
                {
                    d.TextY = selected.First(s => s.Horizontal).TextY;
                }
                else
                {
                    d.TextX = selected.First(s => !s.Horizontal).TextX;
                }
            }
        }

        /// <summary>Deletes the selected dimensions and entities.</summary>
        public void EditDelete()
        {
            List<object> selected = Selection.Objects.ToList();
            Dimensions.RemoveAll(d => selected.Contains(d));
            Entities.RemoveAll(e => selected.Contains(e));
            Selection.Clear();
        }
    }

    /// <summary>A drawing: one sheet with a scale and an active view with a position.</summary>
    public class DrawingDoc : ModelDoc2
    {
        private readonly Sheet sheet;

        public DrawingDoc(double scaleNumerator, double scaleDenominator, double viewX, double viewY)
            : base(swDocumentTypes_e.swDocDRAWING)
        {
            sheet = new Sheet(scaleNumerator, scaleDenominator);
            ActiveDrawingView = new View(viewX, viewY);
        }

        public event DDrawingDocEvents_NewSelectionNotifyEventHandler NewSelectionNotify;
#pragma warning disable 67 // raised by the host when the drawing closes; no host closes it here
        public event DDrawingDocEvents_DestroyNotifyEventHandler DestroyNotify;
#pragma warning restore 67

        public View ActiveDrawingView { get; private set; }

        public Sheet GetCurrentSheet()
        {
            return sheet;
        }

        internal void OnNewSelection()
        {
            if (NewSelectionNotify != null)
            {
                NewSelectionNotify();
            }
        }
    }

    public class Sheet
    {
        private readonly double numerator, denominator;

        internal Sheet(double scaleNumerator, double scaleDenominator)
        {
            numerator = scaleNumerator;
            denominator = scaleDenominator;
        }

        /// <summary>Paper size, template, the scale's two values, projection (the first two and the last unused here).</summary>
        public object GetProperties2()
        {
            return new double[] { 0, 0, numerator, denominator, 0 };
        }
    }

    public class View
    {
        private readonly double x, y;

        internal View(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public object Position
        {
            get { return new double[] { x, y }; }
        }
    }

    public class ModelDocExtension
    {
        private readonly ModelDoc2 model;
        private readonly Dictionary<int, bool> toggles = new Dictionary<int, bool>();

        internal ModelDocExtension(ModelDoc2 model)
        {
            this.model = model;
        }

        public bool GetUserPreferenceToggle(int userPreferenceValue, int userPreferenceOption)
        {
            bool value;
            return toggles.TryGetValue(userPreferenceValue, out value) && value;
        }

        public bool SetUserPreferenceToggle(int userPreferenceValue, int userPreferenceOption, bool value)
        {
            toggles[userPreferenceValue] = value;
            return true;
        }

        /// <summary>Selects the dimension of that name ("DIMENSION"), or else the entity at (x, y).</summary>
        public bool SelectByID2(string name, string type, double x, double y, double z, bool append, int mark, object callout, int selectOption)
        {
            if (type == "DIMENSION")
            {
                DisplayDimension dimension = model.Dimensions.FirstOrDefault(d => d.GetNameForSelection() == name);
                if (dimension == null)
                {
                    return false;
                }
                model.Selection.Add(dimension, (int)swSelectType_e.swSelDIMENSIONS, dimension.TextX, dimension.TextY, append);
                return true;
            }
            Entity entity = model.EntityAt(x, y);
            if (entity == null)
            {
                return false;
            }
            model.Selection.Add(entity, (int)entity.Type, x, y, append);
            return true;
        }
    }

    /// <summary>The selection, 1-based: a deselect closes up the places after it.</summary>
    public class SelectionMgr
    {
        private class Item
        {
            public object Object;
            public int Type;
            public double[] Point;
        }

        private readonly List<Item> items = new List<Item>();

        internal IEnumerable<object> Objects
        {
            get { return items.Select(i => i.Object); }
        }

        internal void Add(object obj, int type, double x, double y, bool append)
        {
            if (!append)
            {
                items.Clear();
            }
            items.Add(new Item { Object = obj, Type = type, Point = new[] { x, y, 0.0 } });
        }

        internal void Clear()
        {
            items.Clear();
        }

        public int GetSelectedObjectCount2(int mark)
        {
            return items.Count;
        }

        public object GetSelectedObject6(int index, int mark)
        {
            return items[index - 1].Object;
        }

        public int GetSelectedObjectType3(int index, int mark)
        {
            return items[index - 1].Type;
        }

        public object GetSelectionPoint2(int index, int mark)
        {
            return items[index - 1].Point;
        }

        /// <summary>1 when the pick at that place was deselected, 0 when there was none.</summary>
        public int DeSelect2(int index, int mark)
        {
            if (index < 1 || index > items.Count)
            {
                return 0;
            }
            items.RemoveAt(index - 1);
            return 1;
        }
    }

    /// <summary>A placed dimension: named D1, D2, ... for selection; its value and its text position.</summary>
    public class DisplayDimension
    {
        private readonly ModelDoc2 model;

        internal DisplayDimension(ModelDoc2 model, int number, bool horizontal, double value, double x, double y)
        {
            this.model = model;
            Number = number;
            Horizontal = horizontal;
            Value = value;
            TextX = x;
            TextY = y;
        }

        internal int Number { get; private set; }
        public bool Horizontal { get; private set; }
        public double Value { get; private set; }
        public double TextX { get; internal set; }
        public double TextY { get; internal set; }

        public string GetNameForSelection()
        {
            return "D" + Number;
        }

        public object GetAnnotation()
        {
            return new Annotation(model, this);
        }
    }

    public class Annotation
    {
        private readonly ModelDoc2 model;
        private readonly DisplayDimension dimension;

        internal Annotation(ModelDoc2 model, DisplayDimension dimension)
        {
            this.model = model;
            this.dimension = dimension;
        }

        public bool Select3(bool allowMultiSelect, object data)
        {
            model.Selection.Add(dimension, (int)swSelectType_e.swSelDIMENSIONS, dimension.TextX, dimension.TextY, allowMultiSelect);
            return true;
        }
    }

    /// <summary>A task pane: records the window shown in it, and whether it is shown or deleted.</summary>
    public class TaskpaneView
    {
        public long Window { get; private set; }
        public bool Shown { get; private set; }
        public bool Deleted { get; private set; }

        public bool DisplayWindowFromHandle(int handle)
        {
            Window = handle;
            return true;
        }

        public bool DisplayWindowFromHandlex64(long handle)
        {
            Window = handle;
            return true;
        }

        public bool ShowView()
        {
            Shown = true;
            return true;
        }

        public bool DeleteView()
        {
            Deleted = true;
            return true;
        }
    }
}
