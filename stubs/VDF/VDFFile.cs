// Working replacement for the VDF (Valve data format) reader the installer uses; written from its
// callers: the nested `"key" { "key" "value" }` text format, keys found without regard to case.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VDF
{
    public class NestedElement
    {
        public string Value { get; set; }
        public Dictionary<string, NestedElement> Children { get; } = new Dictionary<string, NestedElement>(StringComparer.OrdinalIgnoreCase);
    }

    public abstract class NestedElementFile
    {
        public Dictionary<string, NestedElement> Elements { get; } = new Dictionary<string, NestedElement>(StringComparer.OrdinalIgnoreCase);
    }

    public class VDFFile : NestedElementFile
    {
        private readonly string text;
        private int pos;

        /// <summary>
        /// Reads the file at once; quoted text is kept as written, escapes included.
        /// </summary>
        public VDFFile(string path)
        {
            text = File.ReadAllText(path);
            ReadChildren(Elements);
        }

        private void ReadChildren(Dictionary<string, NestedElement> into)
        {
            string key;
            while ((key = NextToken()) != null && key != "}")
            {
                var element = new NestedElement();
                string value = NextToken();
                if (value == "{") ReadChildren(element.Children);
                else element.Value = value;
                into[key] = element;
            }
        }

        private string NextToken()
        {
            while (pos < text.Length)
            {
                if (char.IsWhiteSpace(text[pos])) pos++;
                else if (text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '/')
                {
                    while (pos < text.Length && text[pos] != '\n') pos++;
                }
                else break;
            }
            if (pos >= text.Length) return null;

            char c = text[pos];
            if (c == '{' || c == '}')
            {
                pos++;
                return c.ToString();
            }

            var token = new StringBuilder();
            if (c == '"')
            {
                for (pos++; pos < text.Length && text[pos] != '"'; pos++)
                {
                    if (text[pos] == '\\' && pos + 1 < text.Length) token.Append(text[pos++]);
                    token.Append(text[pos]);
                }
                pos++;
                return token.ToString();
            }
            while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && text[pos] != '{' && text[pos] != '}' && text[pos] != '"')
            {
                token.Append(text[pos++]);
            }
            return token.ToString();
        }
    }
}
