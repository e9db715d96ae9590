// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (skin choice is kept, nothing is drawn differently), written from DraveTor's callers.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; }

        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container?.Add(this);
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool FormSkinsEnabled { get; private set; }

        public static bool MdiFormSkinsEnabled { get; private set; }

        public static void EnableFormSkins() => FormSkinsEnabled = true;

        public static void EnableMdiFormSkins() => MdiFormSkinsEnabled = true;
    }
}
