using System.Collections.Generic;
using System.Data;
using Minesched.Tcl;
using SharedGeometryModelWrapper;
using SharedUtilitiesManaged;
using Xunit;

namespace MineSched.Tests
{
    public class HostTests
    {
        private class MessageList : SharedUtilitiesWrapper
        {
            public readonly List<string> Messages = new List<string>();

            public override void DisplayMessage(SSIMSG_SEVERITY sev, string message)
            {
                Messages.Add(sev + " " + message);
            }
        }

        private static SegmentHelper NewSegment(string dataSetName)
        {
            DataSetManager.RemoveDataSet(DataSetManager.GetDataSet(dataSetName, true));
            return DataSetManager.GetDataSet(dataSetName, true).CreateString(1).CreateSegment();
        }

        [Fact]
        public void TableRowsEditedThroughTheDataSetReachTheSegment()
        {
            var segment = NewSegment("host-tests-rows");
            var header = new DataTable("HEADER");
            header.Columns.Add("VARIANT", typeof(int));
            segment.AttachTable(header);

            var table = segment.DataSet.Tables["HEADER"];
            var first = table.NewRow();
            first["VARIANT"] = 1;
            table.Rows.Add(first);
            first["VARIANT"] = 5;
            var second = table.NewRow();
            second["VARIANT"] = 7;
            table.Rows.Add(second);
            first.Delete();

            segment.InvalidateDataSet();
            var rows = segment.DataSet.Tables["HEADER"].Rows;
            Assert.Equal(1, rows.Count);
            Assert.Equal(7, rows[0]["VARIANT"]);

            segment.DataSet.Tables["HEADER"].Clear();
            segment.InvalidateDataSet();
            Assert.Equal(0, segment.DataSet.Tables["HEADER"].Rows.Count);
        }

        [Fact]
        public void ScriptOutputComesBackAsMessagesAndItsValueAsResult()
        {
            var utilities = new MessageList();
            var interpreter = new SharedTclInterpreter(utilities);
            string result;

            Assert.True(interpreter.InterpretScript("SharedLogical add \"MINESCHED:\" \"/engine/\"\nputs [SharedLogical get \"MINESCHED:\"]\nreturn done", out result, false));
            Assert.Equal("done", result);
            Assert.Equal(new[] { "SSIMSG_INFO /engine/" }, utilities.Messages);

            Assert.False(interpreter.InterpretScript("error \"no such parameter\"", out result, false));
            Assert.Equal("no such parameter", result);
        }
    }
}
