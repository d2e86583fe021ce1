// Engine stand-in: the wiki markup of news texts; offline the text is appended without its markup rendered.
namespace Sandbox.Graphics.GUI
{
    public static partial class MyWikiMarkupParser
    {
        public static void ParseText(string text, ref MyGuiControlMultilineText label) => label.AppendText(text);
    }
}
