/*
 * Holds a numbered list of product names in a BindingList so it can be bound to a control. Each
 * entry's key is its zero-based position and its text is "n. name", and Add, Clear, Count and
 * RemoveItem take ListLock to keep both in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MultiScanView
{
    public class ProductList
    {
        public bool Updating;
        public int Attempts;

        public BindingList<KeyValuePair<int, string>> Items = new BindingList<KeyValuePair<int, string>>();
        private readonly object ListLock = new object();

        public ProductList()
        {
            Updating = false;
            Attempts = 0;
        }

        public void Clear()
        {
            lock (ListLock)
            {
                // Clear replaces the list instance rather than emptying it, so anything still
                // holding the old Items reference keeps the old entries.
                Items = new System.ComponentModel.BindingList<KeyValuePair<int, string>>();
                Attempts = 0;
            }
        }

        public void Add(string strValue)
        {
            lock (ListLock)
            {
                int i = Items.Count;

                // The display text is numbered from 1, so the third item added reads "3. name"
                // with key 2.
                string LineValue = (i + 1).ToString() + ". " + strValue;

                Items.Add(new KeyValuePair<int, string>(i, LineValue));
            }
        }

        public int Count()
        {
            lock (ListLock)
            {
                return Items.Count;
            }
        }

        public int RemoveItem(int intIndex)
        {

            try
            {
                lock (ListLock)
                {
                    Items.RemoveAt(intIndex);


                    // The returned index points to the entry before the removed one, or stays 0
                    // when the first entry was removed.
                    if (intIndex > 0)
                    {
                        intIndex = intIndex - 1;
                    }

                    for (int i = 0; i < Items.Count; i++)
                    {
                        string strTemp = Items[i].Value;

                        int IndexPos = strTemp.IndexOf(".");

                        // The first period is always the separator that Add inserted, so the text
                        // from that period on is kept and only the number changes. For example,
                        // after removing "2. B" from A, B, C, the entry "3. C" becomes "2. C" with
                        // key 1.
                        string strNumber = (i + 1).ToString() + strTemp.Substring(IndexPos, strTemp.Length - IndexPos);


                        Items[i] = new KeyValuePair<int, string>(i, strNumber);
                    }

                    return intIndex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
