/*
 * Keeps undo and redo history of MyProject states in two lists used as stacks. OperationRecord and
 * OperationRecordCopy push a state onto the backward list and empty the forward list. The last
 * backward entry is always the current state, so GoBack moves that entry onto the forward list and
 * returns the entry now exposed beneath it. GoForword moves the last forward entry back onto the
 * backward list and returns it, making it current again.
 */
using System;
using System.Collections.Generic;

namespace SelectionCode
{
    public class OperationStack
    {
        /// <summary>
        /// States undo can reach; the last element is the current state, not an earlier one.
        /// </summary>
        private List<MyProject> BackwordHistory;
        /// <summary>
        /// States that were undone; the last element is the one the next GoForword restores.
        /// </summary>
        private List<MyProject> ForwordHistory;
        public OperationStack()
        {
            BackwordHistory = new List<MyProject>();
            ForwordHistory = new List<MyProject>();
        }
        private bool BkStackEmpty()
        {
            return BackwordHistory.Count == 0;
        }
        private void ClearBkStack()
        {
            BackwordHistory.Clear();
            GC.Collect();
        }
        private void PushBackwordStack(MyProject newProj)
        {
            // A new edit ends the states that could be redone.
            ClearFwStack();
            BackwordHistory.Add(newProj);
        }
        /// <summary>
        /// Moves the current state onto the forward list so it can be redone; gives null and
        /// changes nothing when the backward list is empty.
        /// </summary>
        private MyProject PopBackwordStack()
        {
            if (BkStackEmpty())
                return null;
            MyProject ret = BackwordHistory[BackwordHistory.Count - 1];
            BackwordHistory.RemoveAt(BackwordHistory.Count - 1);
            ForwordHistory.Add(ret);
            return ret;
        }
        private MyProject GetTopOfBackwordStact()
        {
            if (BkStackEmpty())
                return null;
            return BackwordHistory[BackwordHistory.Count - 1];
        }
        private bool FwStackEmpty()
        {
            return ForwordHistory.Count == 0;
        }
        private void ClearFwStack()
        {
            ForwordHistory.Clear();
            GC.Collect();
        }
        private void PushForwordStack(MyProject newProj)
        {
            ForwordHistory.Add(newProj);
        }
        /// <summary>
        /// Mirror of PopBackwordStack: the moved state becomes current again. It adds to
        /// BackwordHistory directly rather than through PushBackwordStack, so the remaining redo
        /// states survive.
        /// </summary>
        private MyProject PopForwordStack()
        {
            if (FwStackEmpty())
                return null;
            MyProject ret = ForwordHistory[ForwordHistory.Count - 1];
            ForwordHistory.RemoveAt(ForwordHistory.Count - 1);
            BackwordHistory.Add(ret);
            return ret;
        }
        private MyProject GetTopOfForwordStact()
        {
            if (FwStackEmpty())
                return null;
            return ForwordHistory[ForwordHistory.Count - 1];
        }

        /// <summary>
        /// After this, both canGoBack and canGoForword are false until a state is recorded.
        /// </summary>
        public void Clear()
        {
            this.BackwordHistory.Clear();
            this.ForwordHistory.Clear();
            GC.Collect();

        }
        public void OperationRecord(MyProject newProj)
        {
            this.PushBackwordStack(newProj);
        }
        /// <summary>
        /// Records a fresh MyProject that MyCopy fills from copyProj, where OperationRecord stores
        /// the passed object itself.
        /// </summary>
        public void OperationRecordCopy(MyProject copyProj)
        {
            MyProject MyProjectcopy = new MyProject();
            MyProjectcopy.MyCopy(copyProj);
            this.PushBackwordStack(MyProjectcopy);
        }
        /// <summary>
        /// Needs at least two entries because the top is the current state: with [A, B], GoBack
        /// moves B to the forward list and returns A; with only [A] there is nothing earlier to
        /// return.
        /// </summary>
        public bool canGoBack()
        {
            return (BackwordHistory.Count > 1);
        }
        public MyProject GoBack()
        {
            if (this.canGoBack())
            {
                this.PopBackwordStack();
                return GetTopOfBackwordStact();
            }
            return null;
        }
        public bool canGoForword()
        {
            return ForwordHistory.Count > 0;
        }
        /// <summary>
        /// Returns null when there is nothing to redo.
        /// </summary>
        public MyProject GoForword()
        {
            return PopForwordStack();
        }
    }
}
