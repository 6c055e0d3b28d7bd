// Revit stand-in (not Autodesk's code): the controlled application at start-up and the ribbon it keeps (tabs, panels, push buttons).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        private readonly List<string> _tabs = new List<string>();

        public UIControlledApplication(ApplicationServices.ControlledApplication controlledApplication = null)
        {
            ControlledApplication = controlledApplication ?? new ApplicationServices.ControlledApplication();
        }

        public ApplicationServices.ControlledApplication ControlledApplication { get; }
        public AddInId ActiveAddInId { get; set; } = new AddInId(Guid.NewGuid());
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
        public IReadOnlyList<string> Tabs => _tabs;

        public void CreateRibbonTab(string tabName)
        {
            if (_tabs.Contains(tabName)) throw new Exceptions.ArgumentException($"A tab named '{tabName}' already exists.");
            _tabs.Add(tabName);
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel("Add-Ins", panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (tabName != "Add-Ins" && !_tabs.Contains(tabName)) throw new Exceptions.ArgumentException($"No tab named '{tabName}'.");
            if (Panels.Any(p => p.Tab == tabName && p.Name == panelName)) throw new Exceptions.ArgumentException($"A panel named '{panelName}' already exists.");
            var panel = new RibbonPanel(tabName, panelName);
            Panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels() => Panels.Where(p => p.Tab == "Add-Ins").ToList();
        public List<RibbonPanel> GetRibbonPanels(string tabName) => Panels.Where(p => p.Tab == tabName).ToList();
    }

    public abstract class RibbonItem
    {
        public string Name { get; protected set; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> _items = new List<RibbonItem>();
        internal RibbonPanel(string tab, string name) { Tab = tab; Name = name; Title = name; }
        public string Tab { get; }
        public string Name { get; }
        public string Title { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;

        /// <summary>
        /// Items with the same name are all kept, whereas Revit throws when the panel already holds
        /// an item of that name.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData data)
        {
            var item = data.Create();
            _items.Add(item);
            return item;
        }

        /// <summary>
        /// Has an empty body, so nothing is added, while Revit places a separator in the panel.
        /// </summary>
        public void AddSeparator() { }
        public IList<RibbonItem> GetItems() => _items.ToList();
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        internal abstract RibbonItem Create();
    }

    public class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        internal override RibbonItem Create() => null;
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
        internal override RibbonItem Create() => new PushButton(this);
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            ToolTip = data.ToolTip;
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }
        public string AssemblyName { get; }
        public string ClassName { get; }
    }
}
