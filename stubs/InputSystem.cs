// A plain stand-in of Unity's Input System package: the action asset that HostControlls.cs builds
// from its JSON, with its maps, actions, bindings and control schemes. No device is read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine.InputSystem.Utilities;

namespace UnityEngine.InputSystem
{
    public interface IInputActionCollection2 : IEnumerable<InputAction>
    {
        InputBinding? bindingMask { get; set; }
        ReadOnlyArray<InputDevice>? devices { get; set; }
        ReadOnlyArray<InputControlScheme> controlSchemes { get; }
        IEnumerable<InputBinding> bindings { get; }
        bool Contains(InputAction action);
        void Enable();
        void Disable();
        InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false);
        int FindBinding(InputBinding bindingMask, out InputAction action);
    }

    public class InputDevice
    {
    }

    public struct InputControlScheme
    {
        public string name { get; set; }
        public string bindingGroup { get; set; }
    }

    public struct InputBinding
    {
        public string name { get; set; }
        public string id { get; set; }
        public string path { get; set; }
        public string interactions { get; set; }
        public string processors { get; set; }
        public string groups { get; set; }
        public string action { get; set; }
        public bool isComposite { get; set; }
        public bool isPartOfComposite { get; set; }

        // Each field that the mask sets must be the same here.
        internal bool Matches(InputBinding mask)
        {
            return new[] { (mask.name, name), (mask.id, id), (mask.path, path), (mask.interactions, interactions), (mask.processors, processors), (mask.groups, groups), (mask.action, action) }
                .All(pair => pair.Item1 == null || pair.Item1 == pair.Item2);
        }
    }

    public class InputAction
    {
        public struct CallbackContext
        {
        }

        /// <summary>
        /// Nothing here raises these events; in Unity they fire as the bound controls change.
        /// </summary>
        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public string name { get; }
        public string id { get; }

        internal InputAction(string name, string id)
        {
            this.name = name;
            this.id = id;
        }
    }

    public class InputActionMap
    {
        public string name { get; }
        public bool enabled { get; private set; }

        internal readonly List<InputAction> actions = new List<InputAction>();
        internal readonly List<InputBinding> bindings = new List<InputBinding>();

        internal InputActionMap(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// This only sets the flag; in Unity, enabling a map also enables its actions so that they
        /// react to devices.
        /// </summary>
        public void Enable()
        {
            enabled = true;
        }

        public void Disable()
        {
            enabled = false;
        }

        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            // Names are compared exactly here, whereas Unity's lookups ignore case.
            return actions.Find(action => action.name == actionNameOrId || action.id == actionNameOrId)
                ?? (throwIfNotFound ? throw new ArgumentException("No action '" + actionNameOrId + "' in map '" + name + "'") : null);
        }
    }

    public class InputActionAsset : ScriptableObject, IInputActionCollection2
    {
        private readonly List<InputActionMap> maps = new List<InputActionMap>();

        public ReadOnlyArray<InputDevice>? devices { get; set; }
        public InputBinding? bindingMask { get; set; }
        public ReadOnlyArray<InputControlScheme> controlSchemes { get; private set; }
        public IEnumerable<InputBinding> bindings => maps.SelectMany(map => map.bindings);

        public static InputActionAsset FromJson(string json)
        {
            JsonElement root = JsonDocument.Parse(json).RootElement;
            InputActionAsset asset = new InputActionAsset { name = root.GetProperty("name").GetString() };
            foreach (JsonElement map_json in root.GetProperty("maps").EnumerateArray())
            {
                InputActionMap map = new InputActionMap(map_json.GetProperty("name").GetString());
                foreach (JsonElement action in map_json.GetProperty("actions").EnumerateArray())
                {
                    map.actions.Add(new InputAction(action.GetProperty("name").GetString(), action.GetProperty("id").GetString()));
                }
                map.bindings.AddRange(map_json.GetProperty("bindings").Deserialize<InputBinding[]>());
                asset.maps.Add(map);
            }
            asset.controlSchemes = new ReadOnlyArray<InputControlScheme>(root.GetProperty("controlSchemes").Deserialize<InputControlScheme[]>());
            return asset;
        }

        public InputActionMap FindActionMap(string nameOrId, bool throwIfNotFound = false)
        {
            // Only an exact map name matches here; Unity ignores case and also accepts the map's
            // id.
            return maps.Find(map => map.name == nameOrId)
                ?? (throwIfNotFound ? throw new ArgumentException("No action map '" + nameOrId + "' in asset '" + name + "'") : null);
        }

        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            // A "map/action" path is not split here, unlike Unity, which accepts that form.
            return maps.Select(map => map.FindAction(actionNameOrId)).FirstOrDefault(action => action != null)
                ?? (throwIfNotFound ? throw new ArgumentException("No action '" + actionNameOrId + "' in asset '" + name + "'") : null);
        }

        public int FindBinding(InputBinding bindingMask, out InputAction action)
        {
            List<InputBinding> all = bindings.ToList();
            int index = all.FindIndex(binding => binding.Matches(bindingMask));
            action = index < 0 ? null : FindAction(all[index].action);
            return index;
        }

        public bool Contains(InputAction action)
        {
            return maps.Any(map => map.actions.Contains(action));
        }

        public void Enable()
        {
            maps.ForEach(map => map.Enable());
        }

        public void Disable()
        {
            maps.ForEach(map => map.Disable());
        }

        public IEnumerator<InputAction> GetEnumerator()
        {
            return maps.SelectMany(map => map.actions).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace UnityEngine.InputSystem.Utilities
{
    public readonly struct ReadOnlyArray<T> : IEnumerable<T>
    {
        private readonly T[] items;

        public ReadOnlyArray(T[] items)
        {
            this.items = items;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)(items ?? Array.Empty<T>())).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
