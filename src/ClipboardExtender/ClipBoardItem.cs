/*
 * Wraps a clipboard string as a value compared by its text, caching a one-line preview and
 * counting lines when the text is set. Equality, hashing and both operators rest on Text, so items
 * with equal text count as one key.
 */
namespace ClipboardExtender
{
    using System;
    using System.Linq;

    class ClipBoardItem : IEquatable<ClipBoardItem>
    {
        public ClipBoardItem(string text)
        {
            Text = text;
        }

        const int viewTextLength = 256;
        string viewText;

        public string ViewText
        {
            get
            {
                if (viewText == null)
                {
                    // Splitting on either CR or LF and keeping index 0 takes only the first line,
                    // so "ab\r\ncd" shows "ab".
                    viewText = Text.Split('\r', '\n')[0];
                    if (viewText.Length > viewTextLength)
                    {
                        // Lines over 256 characters become 256 plus "...", 259 in all.
                        viewText = viewText.Substring(0, viewTextLength) + "...";
                    }
                }

                return viewText;
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ClipBoardItem);
        }

        public override int GetHashCode()
        {
            return Text.GetHashCode();
        }

        string text;
        public string Text
        {
            get
            {
                return text;
            }
            private set
            {
                text = value;

                // Counts LF only, so "a\r\nb" gives 2 and empty text gives 1.
                LineCount = value.Count(item => item == '\n') + 1;
            }
        }

        public int LineCount { get; private set; }

        public static bool operator ==(ClipBoardItem item1, ClipBoardItem item2)
        {
            // Two nulls compare equal, and a null left side is never dereferenced.
            return ReferenceEquals(item1, null) ? ReferenceEquals(item2, null) : item1.Equals(item2);
        }

        public static bool operator !=(ClipBoardItem item1, ClipBoardItem item2)
        {
            return ReferenceEquals(item1, null) ? !ReferenceEquals(item2, null) : !item1.Equals(item2);
        }

        #region IEquatable<ClipBoardItem> メンバ

        public bool Equals(ClipBoardItem other)
        {
            return !ReferenceEquals(other, null) && other.Text == Text;
        }

        #endregion
    }
}
