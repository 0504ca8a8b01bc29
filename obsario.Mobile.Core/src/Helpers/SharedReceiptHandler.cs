/*
 * Holds the file paths of receipts shared into the app until a consumer takes them, in insertion
 * order and with duplicates kept.
 */
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Core.Helpers
{
    public class SharedReceiptHandler
    {
        readonly List<string> sharedReceipts = new List<string>();

        public bool SharedReceiptsQueued => sharedReceipts.Any();

        public int SharedReceiptsCount => sharedReceipts.Count;

        public void EnqueueSharedReceipts(IEnumerable<string> files)
        {
            // A null sequence makes AddRange throw an ArgumentNullException.
            this.sharedReceipts.AddRange(files);
        }

        /// <summary>
        /// Returns a copy and then empties the queue, so an empty queue yields an empty list and
        /// later enqueues don't change the returned list.
        /// </summary>
        public List<string> DequeueSharedReceipts()
        {
            var receipts = new List<string>();
            receipts.AddRange(this.sharedReceipts);
            this.sharedReceipts.Clear();
            return receipts;
        }

        public void ClearSharedReceipts()
        {
            this.sharedReceipts.Clear();
        }
    }
}
