/*
 * View model for an autocomplete field. Setting CurrentTextHint either clears the suggestions or
 * runs the query delegate given to the constructor, then publishes the resulting list through
 * AutoCompleteList with HeaderItem first when one is set. A result that comes back after the text
 * has changed again is discarded, so a slow query cannot overwrite newer suggestions.
 */
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers
{
    public class AutoCompleteText<T> : MvxViewModel
    {
        private string currentTextHint;
        List<T> autoCompleteList;
        object selectedObject;

        readonly System.Func<string, List<T>> onQueryChange;
        readonly System.Func<string, Task<List<T>>> onQueryChangeAsync;
        readonly System.Action onTextEmpty;
        public T HeaderItem { get; set; }

        /// <summary>
        /// Called with the suggestion list is changing
        /// </summary>
        /// <value>The on text change.</value>
        public string CurrentTextHint
        {
            get { return currentTextHint; }
            set
            {
                // An empty string is stored as null, so both the empty and null cases take the
                // same path below.
                currentTextHint = string.IsNullOrEmpty(value) ? null : value;

                string tempCurrent = currentTextHint;

                // Below Length characters no query runs; with the default of 3, "ab" leaves only
                // HeaderItem in the list and "abc" queries. onTextEmpty fires only when the text
                // is cleared, not when it is merely short.
                if (currentTextHint is null || currentTextHint.Length < Length)
                {
                    if (currentTextHint is null)
                        onTextEmpty?.Invoke();
                    setSuggestionsEmpty();
                }
                else
                {
                    getSuggestions().ContinueWith(ta =>
                    {
                        List<T>? tempList = ta.Result;
                        // tempCurrent is the text captured at query time; if the property has
                        // changed since, this result is stale and dropped.
                        if (CurrentTextHint != tempCurrent)
                            return;

                        if (tempList is not null && tempList.Any())
                        {

                            if (HeaderItem is not null)
                                tempList.Insert(0, HeaderItem);

                            AutoCompleteList = new List<T>(tempList.ToList());
                        }
                        else
                            setSuggestionsEmpty();
                    });
                }
            }

        }

        private void setSuggestionsEmpty()
        {
            var tempList = new List<T>();
            if (HeaderItem is not null)
                tempList.Insert(0, HeaderItem);

            AutoCompleteList = tempList;
        }

        public List<T> AutoCompleteList
        {
            get
            {
                // Created lazily and without a change notification, so bindings never see null.
                if (autoCompleteList is null)
                    autoCompleteList = new List<T>();

                return autoCompleteList;
            }

            set
            {
                autoCompleteList = value;
                RaisePropertyChanged(() => AutoCompleteList);
            }
        }

        public object SelectedObject
        {
            get
            {
                return selectedObject;

            }
            set
            {
                selectedObject = value;
                RaisePropertyChanged(() => SelectedObject);
            }
        }

        public int Length { get; set; } = 3;

        public AutoCompleteText(System.Func<string, List<T>> onQueryChange)
        {
            this.onQueryChange = onQueryChange;
        }

        public AutoCompleteText(System.Func<string, Task<List<T>>> onQueryChangeAsync, System.Action onTextEmpty)
        {
            this.onQueryChangeAsync = onQueryChangeAsync;
            this.onTextEmpty = onTextEmpty;
        }

        /// <summary>
        /// Prefers the synchronous delegate when it was given; each constructor sets only one of
        /// the two delegates. The result is wrapped in a new list, so inserting HeaderItem later
        /// never changes the list the delegate returned.
        /// </summary>
        async Task<List<T>> getSuggestions()
        {
            if (onQueryChange is not null)
            {
                return new(onQueryChange(currentTextHint));
            }
            else
            {
                return new(await onQueryChangeAsync(currentTextHint));
            }
        }

    }
}
