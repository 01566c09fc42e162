using System.Collections.Generic;
using Xunit;

namespace Imouto.Tests
{
    public class ShortcutCommandTests
    {
        [Fact]
        public void EditingAnEntryTellsTheList()
        {
            // ShortcutWindow's 変更 sets both members; the list shows the change only when told.
            var command = new ShortcutCommand("メモ帳", "notepad.exe");
            var changed = new List<string>();
            command.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            command.Name = "電卓";
            command.Command = "calc.exe";

            Assert.Equal(new[] { "Name", "Command" }, changed);
        }
    }
}
