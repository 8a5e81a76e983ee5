// Stand-in for Xamarin.Android's Android.Text.TextChangedEventArgs, raised by TextView.TextChanged.
namespace Android.Text
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the text, start, before count and after count as given.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }
}
