/*
 * Mutable record for one comment: code, timestamps, dst byte, text, color and Int32 pos.
 */
using System;
using System.Drawing;

namespace TR30Viewer
{
    public class CommentData
    {
        public Int16 code;
        
        /// <summary>
        /// コメント付与日時
        /// </summary>
        public DateTime time;
        /// <summary>
        /// Separate from time; nothing shown copies one into the other.
        /// </summary>
        public DateTime dt { get; set; }

        public byte dst;
        public string comment;
        public Color comment_color;
        public Int32 pos;

        public CommentData()
        {
        }
    }
}
