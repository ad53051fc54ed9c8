/*
 * A tree node whose Text setter rejects null or empty strings by throwing ArgumentNullException
 * before the base node stores them.
 */
using System;
using System.Windows.Forms;
using Aga.Controls.Tree;

namespace ETW_Formations_Extractor
{
    public class MyTextNode : Node
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException();
                base.Text = value;
            }
        }
        public MyTextNode(string text) : base(text)
        {
        }
    }
}
