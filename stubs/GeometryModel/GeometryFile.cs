// Stand-in for the CAD system's geometry file formats: whatever format is asked for, the stand-in
// reads and writes its own plain text format, one record a line, fields split by tabs:
//   MINESCHED-GEOMETRY 1
//   WORKSPACE name type subtype description        (GEMS workspace files only)
//   TABLEDEF HEADER|CHILD name, COLUMNDEF name type [INDEX]
//   STRING name, USERDATA key value, SEGMENT, POINT x y z [descriptions...]
//   TRIOBJECT name, TRISOLATION name, TRIANGLE x1 y1 z1 x2 y2 z2 x3 y3 z3 [description]
//   TABLE name, COLUMN name type, ROW values...     (tables of the last SEGMENT or TRISOLATION)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SADM
{
    public class TableDefinition
    {
        public string Name;
        public readonly List<TagColumn> Columns = new List<TagColumn>();
        public readonly List<string> IndexColumns = new List<string>();
    }

    public class WorkspaceDefinition
    {
        public string Name;
        public int Type = -1;
        public int Subtype = -1;
        public string Description = string.Empty;
        public TableDefinition HeaderTable;
        public readonly List<TableDefinition> ChildTables = new List<TableDefinition>();
    }

    public static class GeometryFile
    {
        private const string Magic = "MINESCHED-GEOMETRY";

        public static void Write(string path, GeometryDataSet dataSet, WorkspaceDefinition workspace = null)
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(directory);
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                Line(writer, Magic, "1");
                if (workspace != null)
                {
                    Line(writer, "WORKSPACE", workspace.Name, Text(workspace.Type), Text(workspace.Subtype), workspace.Description);
                    if (workspace.HeaderTable != null)
                    {
                        WriteDefinition(writer, "HEADER", workspace.HeaderTable);
                    }
                    foreach (var child in workspace.ChildTables)
                    {
                        WriteDefinition(writer, "CHILD", child);
                    }
                }
                foreach (var geometryString in dataSet.Strings)
                {
                    Line(writer, "STRING", geometryString.Name);
                    foreach (var userData in geometryString.UserData)
                    {
                        Line(writer, "USERDATA", userData.Key, userData.Value);
                    }
                    foreach (var segment in geometryString.Segments)
                    {
                        Line(writer, "SEGMENT");
                        foreach (var point in segment.Points)
                        {
                            Line(writer, new[] { "POINT", Text(point.X), Text(point.Y), Text(point.Z) }.Concat(point.Descriptions).ToArray());
                        }
                        WriteTables(writer, segment.Tags);
                    }
                }
                foreach (var triobject in dataSet.Triobjects)
                {
                    Line(writer, "TRIOBJECT", triobject.Name);
                    foreach (var trisolation in triobject.Trisolations)
                    {
                        Line(writer, "TRISOLATION", trisolation.Name);
                        foreach (var triangle in trisolation.Triangles)
                        {
                            var fields = new List<string> { "TRIANGLE" };
                            foreach (var point in new[] { triangle.A, triangle.B, triangle.C })
                            {
                                fields.AddRange(new[] { Text(point.X), Text(point.Y), Text(point.Z) });
                            }
                            if (triangle.Description != null)
                            {
                                fields.Add(triangle.Description);
                            }
                            Line(writer, fields.ToArray());
                        }
                        WriteTables(writer, trisolation.Tags);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a file into <paramref name="dataSet"/>; returns the workspace definition, if the
        /// file has one.
        /// </summary>
        public static WorkspaceDefinition Read(string path, GeometryDataSet dataSet)
        {
            WorkspaceDefinition workspace = null;
            TableDefinition definition = null;
            GeometryString currentString = null;
            GeometrySegment currentSegment = null;
            Triobject currentTriobject = null;
            TagData currentTags = null;
            TagTable currentTable = null;
            var lineNumber = 0;
            foreach (var line in File.ReadLines(path, Encoding.UTF8))
            {
                lineNumber++;
                if (line.Length == 0)
                {
                    continue;
                }
                var f = line.Split('\t').Select(Unescape).ToArray();
                if (lineNumber == 1)
                {
                    if (f[0] != Magic)
                    {
                        throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "{0} is not a geometry file of this stand-in", path));
                    }
                    continue;
                }
                switch (f[0])
                {
                    case "WORKSPACE":
                        workspace = new WorkspaceDefinition { Name = f[1], Type = int.Parse(f[2], CultureInfo.InvariantCulture), Subtype = int.Parse(f[3], CultureInfo.InvariantCulture), Description = Field(f, 4) };
                        break;
                    case "TABLEDEF":
                        definition = new TableDefinition { Name = f[2] };
                        if (f[1] == "HEADER")
                        {
                            workspace.HeaderTable = definition;
                        }
                        else
                        {
                            workspace.ChildTables.Add(definition);
                        }
                        break;
                    case "COLUMNDEF":
                        definition.Columns.Add(new TagColumn { Name = f[1], Type = ParseType(f[2]) });
                        if (Field(f, 3) == "INDEX")
                        {
                            definition.IndexColumns.Add(f[1]);
                        }
                        break;
                    case "STRING":
                        currentString = new GeometryString { Name = f[1] };
                        dataSet.Strings.Add(currentString);
                        break;
                    case "USERDATA":
                        currentString.UserData[f[1]] = Field(f, 2);
                        break;
                    case "SEGMENT":
                        currentSegment = new GeometrySegment();
                        currentString.Segments.Add(currentSegment);
                        currentTags = currentSegment.Tags;
                        break;
                    case "POINT":
                        var point = new GeometryPoint(Number(f[1]), Number(f[2]), Number(f[3]));
                        point.Descriptions.AddRange(f.Skip(4));
                        currentSegment.Points.Add(point);
                        break;
                    case "TRIOBJECT":
                        currentTriobject = new Triobject { Name = f[1] };
                        dataSet.Triobjects.Add(currentTriobject);
                        break;
                    case "TRISOLATION":
                        var trisolation = new Trisolation { Name = f[1] };
                        currentTriobject.Trisolations.Add(trisolation);
                        currentTags = trisolation.Tags;
                        break;
                    case "TRIANGLE":
                        currentTriobject.Trisolations.Last().Triangles.Add(new Triangle
                        {
                            A = new GeometryPoint(Number(f[1]), Number(f[2]), Number(f[3])),
                            B = new GeometryPoint(Number(f[4]), Number(f[5]), Number(f[6])),
                            C = new GeometryPoint(Number(f[7]), Number(f[8]), Number(f[9])),
                            Description = f.Length > 10 ? f[10] : null
                        });
                        break;
                    case "TABLE":
                        currentTable = currentTags.FindOrAdd(f[1]);
                        break;
                    case "COLUMN":
                        currentTable.AddColumn(f[1], ParseType(f[2]));
                        break;
                    case "ROW":
                        currentTable.Rows.Add(currentTable.Columns.Select((c, i) => ParseValue(Field(f, i + 1), c.Type)).ToArray());
                        break;
                    default:
                        throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "{0}({1}): unknown record {2}", path, lineNumber, f[0]));
                }
            }
            return workspace;
        }

        public static object ParseValue(string text, TableDataColumnTypeT type)
        {
            if (text == null || text == "\\N")
            {
                return DBNull.Value;
            }
            switch (type)
            {
                case TableDataColumnTypeT.BoolTypeT: return bool.Parse(text);
                case TableDataColumnTypeT.UInt8TypeT: return byte.Parse(text, CultureInfo.InvariantCulture);
                case TableDataColumnTypeT.Int16TypeT: return short.Parse(text, CultureInfo.InvariantCulture);
                case TableDataColumnTypeT.Int32TypeT: return int.Parse(text, CultureInfo.InvariantCulture);
                case TableDataColumnTypeT.Int64TypeT: return long.Parse(text, CultureInfo.InvariantCulture);
                case TableDataColumnTypeT.FloatTypeT: return float.Parse(text, CultureInfo.InvariantCulture);
                case TableDataColumnTypeT.DoubleTypeT: return Number(text);
                case TableDataColumnTypeT.DateTimeTypeT: return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                default: return text;
            }
        }

        private static void WriteDefinition(TextWriter writer, string kind, TableDefinition definition)
        {
            Line(writer, "TABLEDEF", kind, definition.Name);
            foreach (var column in definition.Columns)
            {
                if (definition.IndexColumns.Contains(column.Name))
                {
                    Line(writer, "COLUMNDEF", column.Name, column.Type.ToString(), "INDEX");
                }
                else
                {
                    Line(writer, "COLUMNDEF", column.Name, column.Type.ToString());
                }
            }
        }

        private static void WriteTables(TextWriter writer, TagData tags)
        {
            foreach (var table in tags.Tables)
            {
                Line(writer, "TABLE", table.Name);
                foreach (var column in table.Columns)
                {
                    Line(writer, "COLUMN", column.Name, column.Type.ToString());
                }
                foreach (var row in table.Rows)
                {
                    Line(writer, new[] { "ROW" }.Concat(row.Select(ValueText)).ToArray());
                }
            }
        }

        private static string ValueText(object value)
        {
            if (value == null || value is DBNull)
            {
                return "\\N";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            if (value is double)
            {
                return Text((double)value);
            }
            if (value is float)
            {
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static TableDataColumnTypeT ParseType(string text)
        {
            return (TableDataColumnTypeT)Enum.Parse(typeof(TableDataColumnTypeT), text);
        }

        private static string Field(string[] fields, int index)
        {
            return index < fields.Length ? fields[index] : null;
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Text(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string Text(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static void Line(TextWriter writer, params string[] fields)
        {
            writer.WriteLine(string.Join("\t", fields.Select(Escape)));
        }

        private static string Escape(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            if (text == "\\N")
            {
                return text;
            }
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string text)
        {
            if (text.IndexOf('\\') < 0 || text == "\\N")
            {
                return text;
            }
            var result = new StringBuilder(text.Length);
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    result.Append(text[i] == 't' ? '\t' : text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i]);
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }
    }
}
