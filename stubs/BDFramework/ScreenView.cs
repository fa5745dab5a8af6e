// Replacement for BDFramework's screen views (BDFramework.ScreenView), written from their callers:
// the main layer leaves the current screen view and begins the one registered under an index.
using System;
using BDFramework.Mgr;

namespace BDFramework.ScreenView
{
    public interface IScreenView
    {
        int Name { get; set; }
        bool IsLoad { get; }
        void BeginInit();
        void BeginExit();
        void Update(float delta);
        void FixedUpdate(float delta);
    }

    public class ScreenViewAttribute : ManagerAttribute
    {
        public ScreenViewAttribute(int index) : base(index)
        {
        }
    }

    public class ScreenViewLayer
    {
        private IScreenView current;

        public void BeginNavTo(Enum index)
        {
            var classData = ScreenViewManager.Inst.GetClassData(Convert.ToInt32(index));
            if (classData == null)
            {
                BDebug.Log("no screen view " + index);
                return;
            }
            if (current != null)
            {
                current.BeginExit();
            }
            current = (IScreenView)Activator.CreateInstance(classData.Type);
            current.Name = Convert.ToInt32(index);
            current.BeginInit();
        }
    }

    public class ScreenViewManager : ManagerBase<ScreenViewManager, ScreenViewAttribute>
    {
        public ScreenViewLayer MainLayer { get; private set; }

        public override void Init()
        {
            MainLayer = new ScreenViewLayer();
        }
    }
}
