using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// An ObservableCollection that also reports property changes of its items. Added, inserted and
    /// replaced items report through ChildElementPropertyChanged; removed and cleared items stop.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        public class ChildElementPropertyChangedEventArgs : EventArgs
        {
            public ChildElementPropertyChangedEventArgs(object childElement, string propertyName)
            {
                this.ChildElement = childElement;
                this.PropertyName = propertyName;
            }

            public object ChildElement { get; private set; }

            public string PropertyName { get; private set; }
        }

        public delegate void ChildElementPropertyChangedEventHandler(ChildElementPropertyChangedEventArgs e);

        public event ChildElementPropertyChangedEventHandler ChildElementPropertyChanged;

        /// <summary>
        /// Attaches the item handler to every item, once each, for items that came in without
        /// passing through this collection's insert (as after deserializing).
        /// </summary>
        public void RegisterPropertyChangedOnAllItems()
        {
            foreach (T item in this.Items)
            {
                item.PropertyChanged -= this.Item_PropertyChanged;
                item.PropertyChanged += this.Item_PropertyChanged;
            }
        }

        /// <summary>
        /// The handler is attached after the base insert, so changes made by CollectionChanged
        /// handlers to the new item are not reported again.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.PropertyChanged += this.Item_PropertyChanged;
        }

        protected override void SetItem(int index, T item)
        {
            this[index].PropertyChanged -= this.Item_PropertyChanged;
            base.SetItem(index, item);
            item.PropertyChanged += this.Item_PropertyChanged;
        }

        protected override void RemoveItem(int index)
        {
            this[index].PropertyChanged -= this.Item_PropertyChanged;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (T item in this.Items)
            {
                item.PropertyChanged -= this.Item_PropertyChanged;
            }
            base.ClearItems();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ChildElementPropertyChangedEventHandler handler = this.ChildElementPropertyChanged;
            if (handler != null)
            {
                handler(new ChildElementPropertyChangedEventArgs(sender, e.PropertyName));
            }
        }
    }
}
