// Replacement for BDFramework's managers (BDFramework.Mgr), written from their callers: a manager is
// a singleton made on first use, and finds once the classes that carry its attribute, by tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BDFramework.Mgr
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ManagerAttribute : Attribute
    {
        public string Tag { get; private set; }

        public ManagerAttribute(int tag)
        {
            Tag = tag.ToString();
        }

        public ManagerAttribute(string tag)
        {
            Tag = tag;
        }
    }

    public class ClassData
    {
        public Type Type;
        public ManagerAttribute Attribute;
    }

    public abstract class ManagerBase<T, V> where T : ManagerBase<T, V>, new() where V : ManagerAttribute
    {
        private static T inst;
        private Dictionary<string, ClassData> classDataMap;

        public static T Inst
        {
            get
            {
                if (inst == null)
                {
                    inst = new T();
                    inst.Init();
                }
                return inst;
            }
        }

        public virtual void Init()
        {
        }

        public ClassData GetClassData(int tag)
        {
            return GetClassData(tag.ToString());
        }

        public ClassData GetClassData(string tag)
        {
            if (classDataMap == null)
            {
                classDataMap = findClasses();
            }
            ClassData classData;
            classDataMap.TryGetValue(tag, out classData);
            return classData;
        }

        /// <summary>Every class in the loaded assemblies that carries exactly V, by its tag.</summary>
        private static Dictionary<string, ClassData> findClasses()
        {
            var map = new Dictionary<string, ClassData>();
            var stubName = typeof(V).Assembly.GetName().Name;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly != typeof(V).Assembly && assembly.GetReferencedAssemblies().All(a => a.Name != stubName))
                {
                    continue;
                }
                foreach (var type in assembly.GetTypes())
                {
                    var attribute = type.GetCustomAttributes(typeof(V), false).FirstOrDefault(a => a.GetType() == typeof(V));
                    if (attribute != null)
                    {
                        var data = new ClassData { Type = type, Attribute = (V)attribute };
                        map[data.Attribute.Tag] = data;
                    }
                }
            }
            return map;
        }
    }
}
