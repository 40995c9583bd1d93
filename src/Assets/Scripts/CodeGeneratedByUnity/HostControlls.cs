/*
 * Wraps an InputActionAsset that holds one action map, "HostControll", with a single button
 * action, "RevealAnswer1", bound by one binding whose path is empty. The constructor builds the
 * asset from embedded JSON and caches the map and action. The IInputActionCollection2 members
 * forward to that asset. The HostControllActions struct gives typed access to the map and manages
 * subscribers that implement IHostControllActions. The struct keeps its subscriber list on the
 * wrapper, so every copy of the struct shares that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Utilities;

public class @HostControllInput : IInputActionCollection2, IDisposable 
{
    /// <summary>
    /// Cached once in the constructor. Every HostControllActions copy reads it through the wrapper
    /// rather than looking it up again.
    /// </summary>
    private readonly InputActionMap m_HostControll;
    /// <summary>
    /// Lives on the wrapper, not in the struct, so registrations made through one
    /// HostControllActions copy are seen by later copies.
    /// </summary>
    private List<IHostControllActions> m_HostControllActionsCallbackInterfaces = new List<IHostControllActions>();
    private readonly InputAction m_HostControll_RevealAnswer1;
    public InputActionAsset asset { get; }
    /// <summary>
    /// Both lookups use throwIfNotFound, so a mismatch between the JSON names and the names looked
    /// up fails here at construction, not later on first use.
    /// </summary>
    public @HostControllInput()
    {
        asset = InputActionAsset.FromJson(@"{
    ""name"": ""HostControllInput"",
    ""maps"": [
        {
            ""name"": ""HostControll"",
            ""id"": ""16a27712-9b48-4c11-bbda-dba704d0b055"",
            ""actions"": [
                {
                    ""name"": ""RevealAnswer1"",
                    ""type"": ""Button"",
                    ""id"": ""642e53a3-970f-498c-903a-707cbafa94e5"",
                    ""expectedControlType"": """",
                    ""processors"": """",
                    ""interactions"": """",
                    ""initialStateCheck"": false
                }
            ],
            ""bindings"": [
                {
                    ""name"": """",
                    ""id"": ""452cffc4-72f6-4131-b3a8-ad0b005c8748"",
                    ""path"": """",
                    ""interactions"": """",
                    ""processors"": """",
                    ""groups"": """",
                    ""action"": ""RevealAnswer1"",
                    ""isComposite"": false,
                    ""isPartOfComposite"": false
                }
            ]
        }
    ],
    ""controlSchemes"": []
}");
        // HostControll
        m_HostControll = asset.FindActionMap("HostControll", throwIfNotFound: true);
        m_HostControll_RevealAnswer1 = m_HostControll.FindAction("RevealAnswer1", throwIfNotFound: true);
    }

    ~@HostControllInput()
    {
    }

    /// <summary>
    /// Destroys the asset built in the constructor. After this call, forwarding members such as
    /// Enable or FindAction act on a destroyed object.
    /// </summary>
    public void Dispose()
    {
        UnityEngine.Object.Destroy(asset);
    }

    /// <summary>
    /// Null means the actions may bind to any connected device. Setting it restricts them to the
    /// given devices.
    /// </summary>
    public ReadOnlyArray<InputDevice>? devices
    {
        get => asset.devices;
        set => asset.devices = value;
    }

    public ReadOnlyArray<InputControlScheme> controlSchemes => asset.controlSchemes;

    public bool Contains(InputAction action)
    {
        return asset.Contains(action);
    }

    public IEnumerator<InputAction> GetEnumerator()
    {
        return asset.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public void Enable()
    {
        asset.Enable();
    }

    public void Disable()
    {
        asset.Disable();
    }
    public IEnumerable<InputBinding> bindings => asset.bindings;

    public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
    {
        return asset.FindAction(actionNameOrId, throwIfNotFound);
    }

    public int FindBinding(InputBinding bindingMask, out InputAction action)
    {
        return asset.FindBinding(bindingMask, out action);
    }

    /// <summary>
    /// Applies to every binding in the asset. Null removes the mask.
    /// </summary>
    public InputBinding? bindingMask
    {
        get => asset.bindingMask;
        set => asset.bindingMask = value;
    }

    /// <summary>
    /// Lightweight view over the wrapper. It holds only a reference, so creating one per access
    /// costs little, and all state stays on the wrapper.
    /// </summary>
    public struct HostControllActions
    {
        private HostControllInput m_Wrapper;

        public HostControllActions(HostControllInput wrapper)
        {
            m_Wrapper = wrapper;
        }

        public InputAction RevealAnswer1 => m_Wrapper.m_HostControll_RevealAnswer1;


        public InputActionMap Get() { return m_Wrapper.m_HostControll; }

        public void Enable() { Get().Enable(); }

        public void Disable() { Get().Disable(); }

        public bool enabled => Get().enabled;

        /// <summary>
        /// Lets the struct be passed anywhere an InputActionMap is expected. It converts to the
        /// same cached map.
        /// </summary>
        public static implicit operator InputActionMap(HostControllActions set)
        {
            return set.Get();
        }

        /// <summary>
        /// Ignores null and instances that are already registered, so one object is never
        /// subscribed twice. The same handler is attached to started, performed and canceled, so it
        /// runs up to three times per press; it can tell the calls apart by context.phase.
        /// </summary>
        public void AddCallbacks(IHostControllActions instance)
        {
            if (instance == null || m_Wrapper.m_HostControllActionsCallbackInterfaces.Contains(instance)) return;
            m_Wrapper.m_HostControllActionsCallbackInterfaces.Add(instance);
            @RevealAnswer1.started += instance.OnRevealAnswer1;
            @RevealAnswer1.performed += instance.OnRevealAnswer1;
            @RevealAnswer1.canceled += instance.OnRevealAnswer1;
        }

        /// <summary>
        /// Only detaches the three handlers. The list entry is removed by the callers.
        /// </summary>
        private void UnregisterCallbacks(IHostControllActions instance)
        {
            @RevealAnswer1.started -= instance.OnRevealAnswer1;
            @RevealAnswer1.performed -= instance.OnRevealAnswer1;
            @RevealAnswer1.canceled -= instance.OnRevealAnswer1;
        }

        /// <summary>
        /// Unsubscribes only when the instance was in the list, so removing an unregistered or
        /// already removed object does nothing.
        /// </summary>
        public void RemoveCallbacks(IHostControllActions instance)
        {
            if (m_Wrapper.m_HostControllActionsCallbackInterfaces.Remove(instance))
                UnregisterCallbacks(instance);
        }

        /// <summary>
        /// Replaces all subscribers with one instance. Passing null leaves no subscribers, because
        /// AddCallbacks ignores null after the list is cleared.
        /// </summary>
        public void SetCallbacks(IHostControllActions instance)
        {
            foreach (var item in m_Wrapper.m_HostControllActionsCallbackInterfaces)
                UnregisterCallbacks(item);
            m_Wrapper.m_HostControllActionsCallbackInterfaces.Clear();
            AddCallbacks(instance);
        }
    }

    /// <summary>
    /// Returns a fresh struct on each access. Because the struct keeps no state of its own, these
    /// copies are interchangeable.
    /// </summary>
    public HostControllActions @HostControll => new HostControllActions(this);
    /// <summary>
    /// Implemented by subscribers. OnRevealAnswer1 receives every phase of the action.
    /// </summary>
    public interface IHostControllActions
    {
        void OnRevealAnswer1(InputAction.CallbackContext context);
    }
}
