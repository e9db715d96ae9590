// Stand-in placeholders: DraveTor only imports these DevExpress namespaces and uses none of their types.
namespace DevExpress.XtraScheduler
{
    public static class SchedulerNamespace
    {
    }
}

namespace DevExpress.XtraScheduler.Localization
{
    public static class SchedulerLocalizationNamespace
    {
    }
}

namespace DevExpress.XtraScheduler.Translation
{
    public static class SchedulerTranslationNamespace
    {
    }
}

namespace DevExpress.XtraPivotGrid
{
    public static class PivotGridNamespace
    {
    }
}

namespace DevExpress.Pdf
{
    public static class PdfNamespace
    {
    }
}

namespace DevExpress.UserSkins
{
    public static class UserSkinsNamespace
    {
    }
}

namespace DevExpress.XtraBars.Helpers
{
    public static class BarHelpersNamespace
    {
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public static class BarNavigationNamespace
    {
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public static class ErrorProviderNamespace
    {
    }
}

namespace DevExpress.XtraSplashForm
{
    public static class SplashFormNamespace
    {
    }
}
