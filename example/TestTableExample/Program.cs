// Builds a small table, prints its XML, reads it back into a new table and prints that table's consistency messages.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using PELTELOR.ElreVia.TestTableObject;

// One helper object serves as factory, XML writer, XML reader and consistency checker for the
// whole run.
TestTableHelper helper = new TestTableHelper();
ITestTableObject table = helper.CreateTestTable("Example", "PLC_PRG");
table.VariableTypeMapping.AddVariable("bStart", "BOOL");
table.VariableTypeMapping.AddVariable("nCount", "INT");
ITestCaseGroup group = helper.CreateTestCaseGroup("Counter");
ITestCase testCase = helper.CreateTestCase("Counts", TestCaseType.Reinit);
testCase.Teststeps.Add(helper.CreateTestStep(1));
// Indexing into Teststeps follows Add order, so index 0 is the step added just above.
testCase.Teststeps[0].Inputs.Add(helper.CreateAssignment("bStart", "TRUE"));
testCase.Teststeps.Add(helper.CreateTestStep("T#100ms"));
testCase.Teststeps[1].Conditions.Add(helper.CreateCheckVariable("nCount", CheckValueOperation.Greater, "0"));
testCase.Teststeps[1].Conditions.Add(helper.CreateCheckRange("nCount", "1", "10"));
group.Add(testCase);
table.Add(group);

StringBuilder xml = new StringBuilder();
// The using block disposes the writer, which completes the output in the StringBuilder before it
// is printed.
using (XmlWriter writer = XmlWriter.Create(xml, helper.GetDefaultWriterSettings()))
    helper.WriteXml(table, writer);
Console.WriteLine(xml);

// ReadXml runs without merging, so it replaces the properties and content of this empty table.
ITestTableObject read = new TestTable();
using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString()), helper.GetDefaultReaderSettings()))
    helper.ReadXml(read, reader);
// Position is the row number that CheckConsistency counted during its pre-order walk of the table.
string[] messages = helper.CheckConsistency(read).Select(message => message.Severity + " in row " + message.Position + ": " + message.Text).ToArray();
Console.WriteLine(messages.Length == 0 ? "No consistency messages" : string.Join(Environment.NewLine, messages));
