// Stand-in for the host framework's settings library (RaltaLia.Windows.Forms.LVPropertyGrid), written from the module's calls.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    /// <summary>Property grid whose name/value splitter can be placed by code.</summary>
    public class LVPropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Moves the splitter between the name and value columns to x pixels from the grid
        /// view's left edge. Best effort through the runtime's internal grid view
        /// (MoveSplitterTo on .NET, SplitterPercent on Mono); does nothing if neither is there.
        /// </summary>
        public void SetSpitterTo(int x)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            for (Type type = typeof(PropertyGrid); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType.Name != "PropertyGridView")
                    {
                        continue;
                    }
                    Control view = field.GetValue(this) as Control;
                    if (view == null)
                    {
                        return;
                    }
                    MethodInfo move = view.GetType().GetMethod("MoveSplitterTo", flags, null, new Type[] { typeof(int) }, null);
                    PropertyInfo percent = view.GetType().GetProperty("SplitterPercent", flags);
                    if (move != null)
                    {
                        move.Invoke(view, new object[] { x });
                    }
                    else if (percent != null && percent.CanWrite && view.Width > 0)
                    {
                        percent.SetValue(view, Math.Max(0.0, Math.Min(1.0, x / (double)view.Width)), null);
                    }
                    view.Invalidate();
                    return;
                }
            }
        }
    
        /// <summary>
        /// Reloads the rows and selects again the row that was selected (Mono's grid keeps the
        /// old row otherwise and stops taking clicks after a drop-down edit).
        /// </summary>
        public override void Refresh()
        {
            string selected = SelectedGridItem == null || SelectedGridItem.PropertyDescriptor == null ? null : SelectedGridItem.PropertyDescriptor.Name;
            base.Refresh();
            GridItem root = SelectedGridItem;
            while (root != null && root.Parent != null)
                root = root.Parent;
            GridItem row = Find(root, selected);
            if (row != null)
                SelectedGridItem = row;
        }

        private static GridItem Find(GridItem item, string name)
        {
            if (item == null || name == null)
                return null;
            if (item.PropertyDescriptor != null && item.PropertyDescriptor.Name == name)
                return item;
            foreach (GridItem child in item.GridItems)
            {
                GridItem found = Find(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
