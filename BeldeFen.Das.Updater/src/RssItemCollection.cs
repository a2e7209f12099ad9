/*
 * Keeps a typed list of RssItem objects, each linked to the owning RssChannel. Inserting an item
 * sets its channel and subscribes the channel's OnSubItemPropertyChanged handler to the item's
 * PropertyChanged event; removing it undoes both. Clearing detaches every item, then raises an
 * "Items" change on the channel.
 */
using System;
using System.ComponentModel;

namespace BeldeFen.Das.Updater
{
    [Serializable]
    public class RssItemCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// May be null; items then get a null channel and no event wiring is done.
        /// </summary>
        private RssChannel _parent;

        public RssItemCollection(RssChannel parent)
        {
            _parent = parent;
        }

        public int Add(RssItem value)
        {
            return List.Add(value);
        }

        public void Remove(RssItem value)
        {
            List.Remove(value);
        }

        public void Insert(int index, RssItem value)
        {
            List.Insert(index, value);
        }

        public bool Contains(RssItem value)
        {
            return List.Contains(value);
        }

        public RssItem this[int index]
        {
            get
            {
                // A stored object that is not an RssItem yields null here instead of throwing.
                return List[index] as RssItem;
            }
        }

        /// <summary>
        /// Returns -1 when the item is absent.
        /// </summary>
        public int IndexOf(IRssItem value)
        {
            return List.IndexOf(value);
        }

        public void CopyTo(Array array, int index)
        {
            List.CopyTo(array, index);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            this.AttachItem(value as RssItem);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            this.DetachItem(value as RssItem);
        }

        protected override void OnClear()
        {
            base.OnClear();
            // OnClear runs before the list is emptied, so the items are still here to detach.
            // Clear does not call OnRemoveComplete for each item.
            foreach (RssItem item in List)
            {
                DetachItem(item);
            }
            //Trigger property changed event
            if (null != _parent)
            {
                _parent.OnSubItemPropertyChanged(_parent, new PropertyChangedEventArgs("Items"));
            }
        }

        private void AttachItem(RssItem value)
        {
            if (null != value)
            {
                value.SetChannel(_parent);
            }
            if (null != value && null != _parent)
            {
                value.PropertyChanged += new PropertyChangedEventHandler(_parent.OnSubItemPropertyChanged);
            }
        }

        private void DetachItem(RssItem item)
        {
            if (null != item)
            {
                item.SetChannel(null);
            }
            if (null != item && null != _parent)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added in AttachItem.
                item.PropertyChanged -= new PropertyChangedEventHandler(_parent.OnSubItemPropertyChanged);
            }
        }
    }
}
