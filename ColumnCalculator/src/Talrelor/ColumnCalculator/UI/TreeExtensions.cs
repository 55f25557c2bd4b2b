using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace System.Windows.Control.Extentions
{
    /// <summary>
    /// Finds an element's ancestors.
    /// </summary>
    public static class TreeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T, up the visual tree (the logical tree where an element has
        /// no visual parent); null when there is none.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = GetParent(parent);
            }
            return parent as T;
        }

        private static DependencyObject GetParent(DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            DependencyObject parent = null;
            if (child is Visual || child is Visual3D)
            {
                parent = VisualTreeHelper.GetParent(child);
            }
            return parent ?? LogicalTreeHelper.GetParent(child);
        }
    }
}
