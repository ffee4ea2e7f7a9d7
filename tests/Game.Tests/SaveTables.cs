using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace Game.Tests
{
    /// <summary>
    /// Edits saved tables through the game's own handlers (ChildProgram get/set), to start a run from a state that play
    /// would take long to reach. Each test says what it edits and why.
    /// </summary>
    public static class SaveTables
    {
        public static string Read(string save, string module)
        {
            return DataTests.Line(DataTests.RunChild("get " + module, save), "table " + module + " ").Substring(module.Length + 7);
        }

        public static void Write(string save, string module, string table)
        {
            DataTests.RunChild("set", save, module + " " + table + "\n");
        }

        public static void Edit(string save, params (string module, Action<JsonNode> edit)[] edits)
        {
            string output = DataTests.RunChild("get " + string.Join(" ", edits.Select(e => e.module)), save);
            string input = "";
            foreach (var (module, edit) in edits)
            {
                JsonNode table = JsonNode.Parse(DataTests.Line(output, "table " + module + " ").Substring(module.Length + 7));
                edit(table);
                input += module + " " + table.ToJsonString() + "\n";
            }
            DataTests.RunChild("set", save, input);
        }
    }
}
