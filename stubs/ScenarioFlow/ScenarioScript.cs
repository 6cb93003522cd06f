// Stand-in for ScenarioFlow's script asset (namespace ScenarioFlow.Scripts, which ScenarioReader
// imports): a ScriptableObject holding the text of one scenario script.
using UnityEngine;

namespace ScenarioFlow.Scripts
{
    public class ScenarioScript : ScriptableObject
    {
        /// <summary>Stand-in only: the script's text, set by the host (e.g. read from scenario.txt).</summary>
        public string text { get; set; }
    }
}
