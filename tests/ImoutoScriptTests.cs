/*
 * Checks that a file name full of backslashes, brackets, a comma and spaces passes through Escape
 * and Append whole in sound, video and picture tags.
 */
using Xunit;

namespace Imouto.Tests
{
    public class ImoutoScriptTests
    {
        [Fact]
        public void ReadsTheTagsThatADroppedFileWrites()
        {
            // Written as ImoutoWindow_Drop writes them; the text outside the tags is no tag.
            string fileName = @"C:\My Music\[live] one, two.mp3";
            // Backslashes become \\ and the ] after live becomes \], so the tag's argument doesn't
            // end inside the name.
            string scriptFileName = ImoutoScript.Escape(fileName);
            var script = new ImoutoScript(null);
            script.Append(Scope.System, string.Format(@"\_a[play,{0}]", scriptFileName));
            script.Append(Scope.System, string.Format(@"\_v[play,{0}]", scriptFileName));
            script.Append(Scope.System, string.Format(@"見て\_i[{0}]", scriptFileName));

            Assert.Equal(new[] { "_a", "_v", "_i" }, script.Tags.ConvertAll(tag => tag.Name));
            // Splitting at the first comma only keeps the comma after one inside the file name.
            Assert.Equal(new[] { "play", fileName }, script.Tags[0].Arguments);
            Assert.Equal(new[] { "play", fileName }, script.Tags[1].Arguments);
            Assert.Equal(new[] { fileName }, script.Tags[2].Arguments);
        }
    }
}
