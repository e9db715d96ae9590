using System.Drawing;
using System.Resources;

namespace DraveTor.UI.Properties
{
    /// <summary>
    /// The application's images and icon (blank placeholders: the art is not in the tree) and the bytes
    /// of the built DraveTor.Updater.exe, from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("DraveTor.UI.Properties.Resources", typeof(Resources).Assembly);

        internal static byte[] DraveTor_Updater => (byte[])ResourceManager.GetObject(nameof(DraveTor_Updater));
        internal static Icon car_grey => (Icon)ResourceManager.GetObject(nameof(car_grey));
        internal static Bitmap car_grey1 => (Bitmap)ResourceManager.GetObject(nameof(car_grey1));
        internal static Bitmap LLB_car2 => (Bitmap)ResourceManager.GetObject(nameof(LLB_car2));
        internal static Bitmap LLB_car2_small => (Bitmap)ResourceManager.GetObject(nameof(LLB_car2_small));
        internal static Bitmap application_large => (Bitmap)ResourceManager.GetObject(nameof(application_large));
        internal static Bitmap download_16x16 => (Bitmap)ResourceManager.GetObject(nameof(download_16x16));
        internal static Bitmap download_32x32 => (Bitmap)ResourceManager.GetObject(nameof(download_32x32));
        internal static Bitmap clear_16x16 => (Bitmap)ResourceManager.GetObject(nameof(clear_16x16));
        internal static Bitmap clear_32x32 => (Bitmap)ResourceManager.GetObject(nameof(clear_32x32));
        internal static Bitmap merge_16x16 => (Bitmap)ResourceManager.GetObject(nameof(merge_16x16));
        internal static Bitmap merge_32x32 => (Bitmap)ResourceManager.GetObject(nameof(merge_32x32));
        internal static Bitmap _2V_cars_and_arrow => (Bitmap)ResourceManager.GetObject(nameof(_2V_cars_and_arrow));
        internal static Bitmap cloudUpload_32x32 => (Bitmap)ResourceManager.GetObject(nameof(cloudUpload_32x32));
        internal static Bitmap cloudDownload_32x32 => (Bitmap)ResourceManager.GetObject(nameof(cloudDownload_32x32));
        internal static Bitmap cloudSearch_32x32 => (Bitmap)ResourceManager.GetObject(nameof(cloudSearch_32x32));
        internal static Bitmap orangebook_question_large => (Bitmap)ResourceManager.GetObject(nameof(orangebook_question_large));
        internal static Bitmap business => (Bitmap)ResourceManager.GetObject(nameof(business));
        internal static Bitmap info_16x16 => (Bitmap)ResourceManager.GetObject(nameof(info_16x16));
        internal static Bitmap info_16x163 => (Bitmap)ResourceManager.GetObject(nameof(info_16x163));
        internal static Bitmap background => (Bitmap)ResourceManager.GetObject(nameof(background));
        internal static Bitmap like => (Bitmap)ResourceManager.GetObject(nameof(like));
        internal static Bitmap facebook => (Bitmap)ResourceManager.GetObject(nameof(facebook));
        internal static Bitmap navigate_arrow_up => (Bitmap)ResourceManager.GetObject(nameof(navigate_arrow_up));
        internal static Bitmap navigate_arrow_down => (Bitmap)ResourceManager.GetObject(nameof(navigate_arrow_down));
        internal static Bitmap navigate_arrow_left => (Bitmap)ResourceManager.GetObject(nameof(navigate_arrow_left));
        internal static Bitmap navigate_arrow_right => (Bitmap)ResourceManager.GetObject(nameof(navigate_arrow_right));
        internal static Bitmap navigate_arrow_center => (Bitmap)ResourceManager.GetObject(nameof(navigate_arrow_center));
        internal static Bitmap satellite => (Bitmap)ResourceManager.GetObject(nameof(satellite));
        internal static Bitmap hybrid_large => (Bitmap)ResourceManager.GetObject(nameof(hybrid_large));
        internal static Bitmap terrain_large => (Bitmap)ResourceManager.GetObject(nameof(terrain_large));
        internal static Bitmap bolocalization_16x16 => (Bitmap)ResourceManager.GetObject(nameof(bolocalization_16x16));
        internal static Bitmap bolocalization_32x32 => (Bitmap)ResourceManager.GetObject(nameof(bolocalization_32x32));
        internal static Bitmap split_poi => (Bitmap)ResourceManager.GetObject(nameof(split_poi));
        internal static Bitmap pin_new => (Bitmap)ResourceManager.GetObject(nameof(pin_new));
    }
}
