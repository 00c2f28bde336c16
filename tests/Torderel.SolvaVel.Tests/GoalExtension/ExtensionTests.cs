/*
 * Tests the extension's Execute dispatch against an in-memory Office document. Each test connects
 * a new Extension to a context whose calc application's active document is this class's document,
 * calls Execute with an id and a string array, and checks the returned code and the document's
 * metadata. Ids 0 and 1 set a save format under key 999933, id 2 writes key/value pairs, and other
 * ids answer 2. xUnit makes a new instance per test, so every test starts with empty metadata.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using TORDEREL.Framework.Interop.Office.Goal;
using TORDEREL.Framework.Interop.Office.Goal.Common;
using TORDEREL.Framework.Interop.Office.Goal.MSOTypes;
using Torderel.SolvaVel.GoalExtension;
using Xunit;

namespace Torderel.SolvaVel.Tests.GoalExtension
{
    public class ExtensionTests
    {
        /// <summary>
        /// The same instance goes into the context in Connect and is read back through MetaData, so
        /// assertions see what Execute wrote to it.
        /// </summary>
        private readonly OfficeDocument document = new OfficeDocument();

        private MetaData MetaData => (MetaData)document.MetaData;

        // As the Office host does: a context whose calc application holds the document, then Connect.
        private Extension Connect(object excel = null)
        {
            var extension = new Extension();
            // The metadata tests pass a null excel object; the saved-workbook test passes the
            // Application of an open book instead.
            var context = new OfficeContext { CalcApplication = new ExcelApplication(excel) { ActiveDocument = document } };
            extension.Connect(context, ExtensionExecuteMode.Startup);
            return extension;
        }

        [Fact]
        public void SaveFormatIdsSetKey999933OnAnUnsavedDocument()
        {
            var extension = Connect();
            Assert.Equal(0, extension.Execute(0, new string[0]));
            Assert.Equal("MicrosoftDocFormat", MetaData["999933"]);
            Assert.Equal(0, extension.Execute(1, new string[0]));
            // Assert.Single shows that id 1 replaced the value under 999933 rather than adding a
            // second entry.
            Assert.Equal("NativeDocMacroEnabled", Assert.Single(MetaData).Value);
        }

        [Fact]
        public void MetadataIdWritesPairsReplacesKeysAndRefusesAnOddList()
        {
            var extension = Connect();
            Assert.Equal(0, extension.Execute(2, new[] { "Mandant", "12345", "Jahr", "2024" }));
            Assert.Equal(0, extension.Execute(2, new[] { "Jahr", "2025" }));
            Assert.Equal(new[] { "Mandant=12345", "Jahr=2025" }, MetaData.Select(e => e.Key + "=" + e.Value));
            // Three strings make no complete pair, so the call answers 1 and no key changes, not
            // even Jahr, the list's first key.
            Assert.Equal(1, extension.Execute(2, new[] { "Jahr", "2026", "Berater" }));
            Assert.Equal("2025", MetaData["Jahr"]);
            Assert.Equal(2, MetaData.Count);
        }

        [Fact]
        public void UnknownIdIsAnswered2()
        {
            Assert.Equal(2, Connect().Execute(3, new[] { "key", "value" }));
            Assert.Empty(MetaData);
        }

        [Fact]
        public void SaveFormatChangeOnASavedWorkbookUpdatesIt()
        {
            using (var store = new TestStore())
            {
                // A cash book of an older tool build (42) with master data, saved before.
                Workbook old = Books.Create(Books.Kasse());
                var excel = old.Application;
                Books.Setting(old, "ToolStand").Value = 42;
                old.SaveAs(Path.Combine(store.Folder, "Kasse.xlsm"));
                // With WasEverSaved set, id 1 on a book of tool build 42 leads to the update
                // questions answered below before the key is written.
                document.WasEverSaved = true;

                // The user confirms the update, the kind of transfer and the closing message.
                Assert.Equal(0, Ui.Run(() => Connect(excel).Execute(1, new string[0]), user =>
                {
                    Assert.Contains("'Kasse.xlsm' wurde mit einer älteren Programmversion erstellt", user.Answer("Yes"));
                    user.Click(user.Wait("JahresDatenUebernahmeView"), "btOk");
                    Assert.StartsWith("Die Übernahme wurde erfolgreich abgeschlossen.", user.Answer());
                }));
                Assert.Equal("NativeDocMacroEnabled", MetaData["999933"]);
            }
        }
    }
}
