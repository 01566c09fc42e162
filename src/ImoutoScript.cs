using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Imouto
{
    /// <summary>
    /// A script for the character's context: text with tags such as \_a[play,FILE] (a sound),
    /// \_v[play,FILE] (a video) and \_i[FILE] (a picture). In an argument, \\ stands for \ and
    /// \] for ].
    /// </summary>
    public class ImoutoScript
    {
        // A tag is a backslash, its name and an optional bracketed argument list, in which \\ and
        // \] are escapes.
        static readonly Regex tagPattern = new Regex(@"\\(_?\w)(?:\[((?:\\[\\\]]|[^\]])*)\])?");
        static readonly Regex escapePattern = new Regex(@"\\([\\\]])");

        ImoutoContext context;
        List<ImoutoScriptTag> tags = new List<ImoutoScriptTag>();

        public ImoutoScript(ImoutoContext context)
        {
            this.context = context;
        }

        public ImoutoContext Context
        {
            get
            {
                return context;
            }
        }

        public List<ImoutoScriptTag> Tags
        {
            get
            {
                return tags;
            }
        }

        /// <summary>
        /// Writes text so that it reads back whole as one tag argument.
        /// </summary>
        public static string Escape(string text)
        {
            return text.Replace(@"\", @"\\").Replace("]", @"\]");
        }

        public void Append(Scope scope, string text)
        {
            foreach (Match match in tagPattern.Matches(text))
            {
                string name = match.Groups[1].Value;
                string arguments = escapePattern.Replace(match.Groups[2].Value, "$1");
                // Sound and video tags start with a verb such as play, and only the first comma
                // separates; the rest is one file name. A picture tag holds the file name alone.
                if (name == "_a" || name == "_v")
                {
                    tags.Add(new ImoutoScriptTag(name, arguments.Split(new[] { ',' }, 2)));
                }
                else
                {
                    tags.Add(new ImoutoScriptTag(name, new[] { arguments }));
                }
            }
        }
    }
}
