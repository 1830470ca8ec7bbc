// Stand-in for the GMap.NET map library, which NuGet does not serve here: only what Manager's main
// window calls. The control holds the values it is given and draws no map (no renderer and no tile
// server are rebuilt).
using System.Windows.Controls;
using System.Windows.Input;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public enum AccessMode
    {
        ServerOnly
    }

    public enum MouseWheelZoomType
    {
        MousePositionAndCenter
    }

    public class GMaps
    {
        public static GMaps Instance { get; } = new GMaps();

        public AccessMode Mode { get; set; }
    }

    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; }
        public double Lng { get; }
    }
}

namespace GMap.NET.MapProviders
{
    public class GoogleMapProvider
    {
        public static GoogleMapProvider Instance { get; } = new GoogleMapProvider();
    }
}

namespace GMap.NET.WindowsPresentation
{
    public class GMapControl : Control
    {
        public GoogleMapProvider MapProvider { get; set; }
        public int MinZoom { get; set; }
        public int MaxZoom { get; set; }
        public double Zoom { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool CanDragMap { get; set; }
        public MouseButton DragButton { get; set; }
        public PointLatLng Position { get; set; }
    }
}
