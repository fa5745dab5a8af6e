// Replacement for BDFramework's UFlux window framework (BDFramework.UFlux and its View, Props and
// Collections namespaces), written from its callers. A component binds its [TransformPath] fields
// and [ButtonOnclick] methods to elements found under its transform, and CommitProps writes each
// [ComponentValueBind] field of its props into the named member of that element. UIManager makes
// the windows registered by [UI] and hands messages to their [UIMessageListener] methods.
using System;
using System.Collections.Generic;
using System.Reflection;
using BDFramework.Mgr;
using BDFramework.ResourceMgr;
using BDFramework.UFlux.Collections;
using BDFramework.UFlux.View;
using BDFramework.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;

namespace BDFramework.UFlux.View.Props
{
    public class APropsBase
    {
        /// <summary>The component that shows these props as a list item.</summary>
        public Type ComponentType { get; set; }
    }
}

namespace BDFramework.UFlux.Collections
{
    public interface IPropsList
    {
        int Count { get; }
        APropsBase GetItem(int index);
        bool TakeChanged(APropsBase item);
    }

    public class PropsList<T> : IPropsList where T : APropsBase
    {
        private readonly List<T> list = new List<T>();
        private readonly HashSet<APropsBase> changedSet = new HashSet<APropsBase>();

        public int Count
        {
            get { return list.Count; }
        }

        public void Add(T item)
        {
            list.Add(item);
        }

        public void Clear()
        {
            list.Clear();
            changedSet.Clear();
        }

        public T Get(int index)
        {
            return list[index];
        }

        public void SetChangedData(T item)
        {
            changedSet.Add(item);
        }

        public APropsBase GetItem(int index)
        {
            return list[index];
        }

        public bool TakeChanged(APropsBase item)
        {
            return changedSet.Remove(item);
        }
    }
}

namespace BDFramework.UFlux.View
{
    public interface IComponent
    {
        void SetProps(APropsBase props);
        void CommitProps();
    }

    public abstract class AComponent<T> : IComponent where T : APropsBase, new()
    {
        private const BindingFlags memberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public Transform Transform { get; private set; }

        public T Props { get; private set; }

        protected AComponent(Transform transform)
        {
            Transform = transform;
            Props = new T();
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(memberFlags))
                {
                    var transformPath = field.GetCustomAttribute<TransformPathAttribute>();
                    if (transformPath != null)
                    {
                        field.SetValue(this, transform.Find(transformPath.Path).GetComponent(field.FieldType));
                    }
                }
                foreach (var method in type.GetMethods(memberFlags))
                {
                    var buttonOnclick = method.GetCustomAttribute<ButtonOnclickAttribute>();
                    if (buttonOnclick != null)
                    {
                        var target = method;
                        transform.Find(buttonOnclick.Path).GetComponent<Button>().onClick.AddListener(() =>
                            target.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
                    }
                }
            }
        }

        public void SetProps(APropsBase props)
        {
            Props = (T)props;
        }

        public virtual void CommitProps()
        {
            foreach (var field in Props.GetType().GetFields())
            {
                var bind = field.GetCustomAttribute<ComponentValueBindAttribute>();
                if (bind == null)
                {
                    continue;
                }
                var component = Transform.Find(bind.TransformPath).GetComponent(bind.ComponentType);
                var member = bind.ComponentType.GetProperty(bind.FunctionName);
                var value = field.GetValue(Props);
                if (member.PropertyType == typeof(Button.ButtonClickedEvent))
                {
                    var onClick = (Button.ButtonClickedEvent)member.GetValue(component);
                    onClick.RemoveAllListeners();
                    if (value != null)
                    {
                        onClick.AddListener((Action)value);
                    }
                }
                else if (member.PropertyType == typeof(Sprite) && value is string)
                {
                    member.SetValue(component, BResources.Load<Sprite>((string)value));
                }
                else
                {
                    member.SetValue(component, value);
                }
            }
        }
    }
}

namespace BDFramework.UFlux
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ComponentValueBindAttribute : Attribute
    {
        public string TransformPath { get; private set; }
        public Type ComponentType { get; private set; }
        public string FunctionName { get; private set; }

        public ComponentValueBindAttribute(string transformPath, Type componentType, string functionName)
        {
            TransformPath = transformPath;
            ComponentType = componentType;
            FunctionName = functionName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TransformPathAttribute : Attribute
    {
        public string Path { get; private set; }

        public TransformPathAttribute(string path)
        {
            Path = path;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonOnclickAttribute : Attribute
    {
        public string Path { get; private set; }
        public bool Option { get; private set; }

        public ButtonOnclickAttribute(string path, bool option = false)
        {
            Path = path;
            Option = option;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class UIMessageListenerAttribute : Attribute
    {
    }

    public class UIAttribute : ManagerAttribute
    {
        public string ResourcePath { get; private set; }

        /// <param name="index">an int or an enum value</param>
        public UIAttribute(object index, string resourcePath) : base(Convert.ToInt32(index))
        {
            ResourcePath = resourcePath;
        }
    }

    public class UIMsgData
    {
    }

    public interface IWindow
    {
        Transform Transform { get; }
        void Init();
        void Open(UIMsgData uiMsg = null);
        void Close();
    }

    public abstract class AWindow<T> : AComponent<T>, IWindow where T : APropsBase, new()
    {
        protected AWindow(string path) : base(BResources.Load<GameObject>(path).transform)
        {
        }

        protected AWindow(Transform transform) : base(transform)
        {
        }

        public virtual void Init()
        {
        }

        public virtual void Open(UIMsgData uiMsg = null)
        {
            Transform.gameObject.SetActive(true);
        }

        public virtual void Close()
        {
            Transform.gameObject.SetActive(false);
        }
    }

    /// <summary>Keeps one child under Viewport/Content for each list item, shown by the item's component.</summary>
    public class ScrollRectAdaptor : Component
    {
        private readonly List<APropsBase> boundItems = new List<APropsBase>();

        public IPropsList ContentMap
        {
            set
            {
                var content = transform.Find("Viewport/Content");
                while (boundItems.Count > value.Count)
                {
                    boundItems.RemoveAt(boundItems.Count - 1);
                    content.GetChild(boundItems.Count).SetParent(null);
                }
                for (int i = 0; i < value.Count; i++)
                {
                    var item = value.GetItem(i);
                    var changed = value.TakeChanged(item);
                    if (i < boundItems.Count && boundItems[i] == item && !changed)
                    {
                        continue;
                    }
                    var component = (IComponent)Activator.CreateInstance(item.ComponentType, content.Find(i.ToString()));
                    component.SetProps(item);
                    component.CommitProps();
                    if (i < boundItems.Count)
                    {
                        boundItems[i] = item;
                    }
                    else
                    {
                        boundItems.Add(item);
                    }
                }
            }
        }
    }

    public class UIManager : ManagerBase<UIManager, UIAttribute>
    {
        private Dictionary<int, IWindow> windowMap;

        /// <summary>The root the windows are made under, sized like the screen.</summary>
        public Transform Root { get; private set; }

        public override void Init()
        {
            windowMap = new Dictionary<int, IWindow>();
            Root = new GameObject("UIRoot").transform;
        }

        public void LoadWindow(Enum index)
        {
            var id = Convert.ToInt32(index);
            var classData = GetClassData(id);
            if (classData == null || windowMap.ContainsKey(id))
            {
                BDebug.Log("LoadWindow: unknown or loaded already " + index);
                return;
            }
            Root.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
            var window = (IWindow)Activator.CreateInstance(classData.Type, ((UIAttribute)classData.Attribute).ResourcePath);
            window.Transform.name = classData.Type.Name;
            window.Transform.SetParent(Root);
            window.Transform.gameObject.SetActive(false);
            windowMap[id] = window;
            window.Init();
        }

        public void ShowWindow(Enum index)
        {
            var window = getWindow(index);
            if (window != null)
            {
                window.Open();
            }
        }

        public void UnLoadWindow(Enum index)
        {
            var window = getWindow(index);
            if (window != null)
            {
                window.Close();
                window.Transform.SetParent(null);
                windowMap.Remove(Convert.ToInt32(index));
            }
        }

        public void SendMessage(Enum index, UIMsgData msg)
        {
            var window = getWindow(index);
            if (window == null)
            {
                return;
            }
            foreach (var method in window.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var parameters = method.GetParameters();
                if (method.IsDefined(typeof(UIMessageListenerAttribute)) && parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(msg))
                {
                    method.Invoke(window, BindingFlags.DoNotWrapExceptions, null, new object[] { msg }, null);
                }
            }
        }

        private IWindow getWindow(Enum index)
        {
            IWindow window;
            if (!windowMap.TryGetValue(Convert.ToInt32(index), out window))
            {
                BDebug.Log("window not loaded " + index);
            }
            return window;
        }
    }
}
