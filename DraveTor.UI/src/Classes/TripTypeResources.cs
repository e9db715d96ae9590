using System.Drawing;
using System.Resources;

namespace DraveTor.UI.Classes
{
    /// <summary>
    /// The icons a custom trip type can take (blank placeholders: the art is not in the tree), from
    /// TripTypeResources.resx. TripTypeManager lists them in the order the resource set enumerates them.
    /// </summary>
    internal static class TripTypeResources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("DraveTor.UI.Classes.TripTypeResources", typeof(TripTypeResources).Assembly);

        internal static Bitmap _3D => (Bitmap)ResourceManager.GetObject(nameof(_3D));
        internal static Bitmap Accessibility => (Bitmap)ResourceManager.GetObject(nameof(Accessibility));
        internal static Bitmap Attach => (Bitmap)ResourceManager.GetObject(nameof(Attach));
        internal static Bitmap boat => (Bitmap)ResourceManager.GetObject(nameof(boat));
        internal static Bitmap Brush => (Bitmap)ResourceManager.GetObject(nameof(Brush));
        internal static Bitmap Bubble_1 => (Bitmap)ResourceManager.GetObject(nameof(Bubble_1));
        internal static Bitmap Bubble_2 => (Bitmap)ResourceManager.GetObject(nameof(Bubble_2));
        internal static Bitmap Bubble_4 => (Bitmap)ResourceManager.GetObject(nameof(Bubble_4));
        internal static Bitmap Bug => (Bitmap)ResourceManager.GetObject(nameof(Bug));
        internal static Bitmap Calc => (Bitmap)ResourceManager.GetObject(nameof(Calc));
        internal static Bitmap Cart => (Bitmap)ResourceManager.GetObject(nameof(Cart));
        internal static Bitmap Chat => (Bitmap)ResourceManager.GetObject(nameof(Chat));
        internal static Bitmap Clock => (Bitmap)ResourceManager.GetObject(nameof(Clock));
        internal static Bitmap coffee => (Bitmap)ResourceManager.GetObject(nameof(coffee));
        internal static Bitmap Computer => (Bitmap)ResourceManager.GetObject(nameof(Computer));
        internal static Bitmap Construction => (Bitmap)ResourceManager.GetObject(nameof(Construction));
        internal static Bitmap Document => (Bitmap)ResourceManager.GetObject(nameof(Document));
        internal static Bitmap Document_Graph => (Bitmap)ResourceManager.GetObject(nameof(Document_Graph));
        internal static Bitmap Document_Spreadsheet => (Bitmap)ResourceManager.GetObject(nameof(Document_Spreadsheet));
        internal static Bitmap Document_Text => (Bitmap)ResourceManager.GetObject(nameof(Document_Text));
        internal static Bitmap Dollar => (Bitmap)ResourceManager.GetObject(nameof(Dollar));
        internal static Bitmap Download => (Bitmap)ResourceManager.GetObject(nameof(Download));
        internal static Bitmap Euro => (Bitmap)ResourceManager.GetObject(nameof(Euro));
        internal static Bitmap Eye => (Bitmap)ResourceManager.GetObject(nameof(Eye));
        internal static Bitmap Face => (Bitmap)ResourceManager.GetObject(nameof(Face));
        internal static Bitmap Face_Happy => (Bitmap)ResourceManager.GetObject(nameof(Face_Happy));
        internal static Bitmap Face_Sad => (Bitmap)ResourceManager.GetObject(nameof(Face_Sad));
        internal static Bitmap Flag => (Bitmap)ResourceManager.GetObject(nameof(Flag));
        internal static Bitmap Folder => (Bitmap)ResourceManager.GetObject(nameof(Folder));
        internal static Bitmap food => (Bitmap)ResourceManager.GetObject(nameof(food));
        internal static Bitmap Footprint => (Bitmap)ResourceManager.GetObject(nameof(Footprint));
        internal static Bitmap Gear => (Bitmap)ResourceManager.GetObject(nameof(Gear));
        internal static Bitmap Gears => (Bitmap)ResourceManager.GetObject(nameof(Gears));
        internal static Bitmap Globe2 => (Bitmap)ResourceManager.GetObject(nameof(Globe2));
        internal static Bitmap golf => (Bitmap)ResourceManager.GetObject(nameof(golf));
        internal static Bitmap Hand => (Bitmap)ResourceManager.GetObject(nameof(Hand));
        internal static Bitmap Health => (Bitmap)ResourceManager.GetObject(nameof(Health));
        internal static Bitmap Heart => (Bitmap)ResourceManager.GetObject(nameof(Heart));
        internal static Bitmap Info => (Bitmap)ResourceManager.GetObject(nameof(Info));
        internal static Bitmap Info2 => (Bitmap)ResourceManager.GetObject(nameof(Info2));
        internal static Bitmap Key => (Bitmap)ResourceManager.GetObject(nameof(Key));
        internal static Bitmap Link => (Bitmap)ResourceManager.GetObject(nameof(Link));
        internal static Bitmap Lock_Open => (Bitmap)ResourceManager.GetObject(nameof(Lock_Open));
        internal static Bitmap Loop => (Bitmap)ResourceManager.GetObject(nameof(Loop));
        internal static Bitmap Mail => (Bitmap)ResourceManager.GetObject(nameof(Mail));
        internal static Bitmap Man => (Bitmap)ResourceManager.GetObject(nameof(Man));
        internal static Bitmap Media => (Bitmap)ResourceManager.GetObject(nameof(Media));
        internal static Bitmap Music => (Bitmap)ResourceManager.GetObject(nameof(Music));
        internal static Bitmap Music__2_ => (Bitmap)ResourceManager.GetObject(nameof(Music__2_));
        internal static Bitmap Music2 => (Bitmap)ResourceManager.GetObject(nameof(Music2));
        internal static Bitmap New => (Bitmap)ResourceManager.GetObject(nameof(New));
        internal static Bitmap Nuke => (Bitmap)ResourceManager.GetObject(nameof(Nuke));
        internal static Bitmap party => (Bitmap)ResourceManager.GetObject(nameof(party));
        internal static Bitmap petrol => (Bitmap)ResourceManager.GetObject(nameof(petrol));
        internal static Bitmap Phone => (Bitmap)ResourceManager.GetObject(nameof(Phone));
        internal static Bitmap Photo => (Bitmap)ResourceManager.GetObject(nameof(Photo));
        internal static Bitmap Plane => (Bitmap)ResourceManager.GetObject(nameof(Plane));
        internal static Bitmap Poll => (Bitmap)ResourceManager.GetObject(nameof(Poll));
        internal static Bitmap pool => (Bitmap)ResourceManager.GetObject(nameof(pool));
        internal static Bitmap Rss_1 => (Bitmap)ResourceManager.GetObject(nameof(Rss_1));
        internal static Bitmap Security => (Bitmap)ResourceManager.GetObject(nameof(Security));
        internal static Bitmap skydiving => (Bitmap)ResourceManager.GetObject(nameof(skydiving));
        internal static Bitmap Sleep => (Bitmap)ResourceManager.GetObject(nameof(Sleep));
        internal static Bitmap soccer => (Bitmap)ResourceManager.GetObject(nameof(soccer));
        internal static Bitmap Star => (Bitmap)ResourceManager.GetObject(nameof(Star));
        internal static Bitmap tennis => (Bitmap)ResourceManager.GetObject(nameof(tennis));
        internal static Bitmap Tool => (Bitmap)ResourceManager.GetObject(nameof(Tool));
        internal static Bitmap Under_Construction => (Bitmap)ResourceManager.GetObject(nameof(Under_Construction));
        internal static Bitmap Video => (Bitmap)ResourceManager.GetObject(nameof(Video));
        internal static Bitmap Web => (Bitmap)ResourceManager.GetObject(nameof(Web));
        internal static Bitmap Woman => (Bitmap)ResourceManager.GetObject(nameof(Woman));
        internal static Bitmap empty => (Bitmap)ResourceManager.GetObject(nameof(empty));
    }
}
