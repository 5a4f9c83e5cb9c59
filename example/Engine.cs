// Does Unity's part for BuildMenu, with no scene: wires its texts, calls Start() once,
// runs frames with Time.deltaTime set, and presses its buttons by name.
using System.Reflection;
using System.Text;
using Buildmenu;
using TMPro;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Holds one BuildMenu and drives it by reflection: the constructor prepares its fields and
    /// starts it, Frame stands in for one engine frame, and Run turns a typed command into a frame
    /// wait, a name entry or a button press.
    /// </summary>
    public class Engine
    {
        public readonly BuildMenu menu = new BuildMenu();

        public Engine()
        {
            // Puts a fresh object in every public TextMeshProUGUI field, so BuildMenu can write
            // its texts without a scene. The input field has a different type and is set on its
            // own line.
            foreach (FieldInfo field in typeof(BuildMenu).GetFields())
            {
                if (field.FieldType == typeof(TextMeshProUGUI))
                {
                    field.SetValue(menu, new TextMeshProUGUI());
                }
            }
            menu.playerName = new TMP_InputField();
            // Start runs only after every text exists, so it can fill them and load a save. Call
            // finds only non-public instance methods, so a public or missing Start or Update gives
            // null and the Invoke throws.
            Call("Start");
        }

        public void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Call("Update");
        }

        public TextMeshProUGUI Text(string field)
        {
            return (TextMeshProUGUI)typeof(BuildMenu).GetField(field).GetValue(menu);
        }

        public string Run(string command)
        {
            // The limit of 2 keeps everything after the first space as one word, so "name Ada the
            // rover" sets the name "Ada the rover".
            string[] words = command.Split(' ', 2);
            // The lookup uses the whole command and takes only parameterless public methods
            // declared on BuildMenu itself. "wait" and "name" are tested first, so they win over a
            // method of the same name.
            MethodInfo button = typeof(BuildMenu).GetMethod(command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, new System.Type[0]);
            // "wait 3" runs three one-second frames. "wait x" fails the parse, falls to the method
            // lookup and, with no such method, is reported as unknown.
            if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out int seconds))
            {
                for (int i = 0; i < seconds; i++)
                {
                    Frame(1);
                }
            }
            else if (words[0] == "name" && words.Length == 2)
            {
                menu.playerName.text = words[1];
            }
            else if (button != null)
            {
                button.Invoke(menu, null);
            }
            else
            {
                return "Unknown command: " + command;
            }
            // Every accepted command ends with a zero-length frame, so Update refreshes the texts
            // without moving the clock. An unknown command returns early and changes nothing.
            Frame(0);
            return Screen();
        }

        public string Screen()
        {
            StringBuilder screen = new StringBuilder();
            screen.AppendLine("playerName: " + menu.playerName.text);
            foreach (FieldInfo field in typeof(BuildMenu).GetFields())
            {
                if (field.GetValue(menu) is TextMeshProUGUI text)
                {
                    screen.Append(field.Name + ": " + text.text);
                    // A color equal to the struct default is left off the line.
                    screen.AppendLine(text.color == default ? "" : "  " + text.color);
                }
            }
            return screen.ToString();
        }

        private void Call(string method)
        {
            typeof(BuildMenu).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
        }
    }
}
