namespace Renlerix.ChannelBox.Scene.Properties {


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    public class Resources {
        #region Static Fields

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        #endregion Static Fields

        #region Internal Constructors

        internal Resources() {
        }

        #endregion Internal Constructors

        #region Public Properties

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Renlerix.ChannelBox.Scene.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AudioFileText {
            get {
                return ResourceManager.GetString("AudioFileText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap blank {
            get {
                object obj = ResourceManager.GetObject("blank", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap button {
            get {
                object obj = ResourceManager.GetObject("button", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap button_blank {
            get {
                object obj = ResourceManager.GetObject("button_blank", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string CanvasText {
            get {
                return ResourceManager.GetString("CanvasText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap clip_player {
            get {
                object obj = ResourceManager.GetObject("clip_player", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string ClipFileText {
            get {
                return ResourceManager.GetString("ClipFileText", resourceCulture);
            }
        }

        public static string ControlPanelText {
            get {
                return ResourceManager.GetString("ControlPanelText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap data {
            get {
                object obj = ResourceManager.GetObject("data", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string DatabaseFileFilter {
            get {
                return ResourceManager.GetString("DatabaseFileFilter", resourceCulture);
            }
        }

        public static string DefaultText {
            get {
                return ResourceManager.GetString("DefaultText", resourceCulture);
            }
        }

        public static string EaseInOutText {
            get {
                return ResourceManager.GetString("EaseInOutText", resourceCulture);
            }
        }

        public static string EaseInText {
            get {
                return ResourceManager.GetString("EaseInText", resourceCulture);
            }
        }

        public static string EaseOutInText {
            get {
                return ResourceManager.GetString("EaseOutInText", resourceCulture);
            }
        }

        public static string EaseOutText {
            get {
                return ResourceManager.GetString("EaseOutText", resourceCulture);
            }
        }

        public static string EfxClipFileFilter {
            get {
                return ResourceManager.GetString("EfxClipFileFilter", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap file_picker {
            get {
                object obj = ResourceManager.GetObject("file_picker", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string FileText {
            get {
                return ResourceManager.GetString("FileText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap film {
            get {
                object obj = ResourceManager.GetObject("film", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap folder {
            get {
                object obj = ResourceManager.GetObject("folder", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap font {
            get {
                object obj = ResourceManager.GetObject("font", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap font_left {
            get {
                object obj = ResourceManager.GetObject("font_left", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap font_up {
            get {
                object obj = ResourceManager.GetObject("font_up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap form_gray {
            get {
                object obj = ResourceManager.GetObject("form_gray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string GraphicFileFilter {
            get {
                return ResourceManager.GetString("GraphicFileFilter", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap graphics {
            get {
                object obj = ResourceManager.GetObject("graphics", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string GraphicsText {
            get {
                return ResourceManager.GetString("GraphicsText", resourceCulture);
            }
        }

        public static string GroupText {
            get {
                return ResourceManager.GetString("GroupText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap image {
            get {
                object obj = ResourceManager.GetObject("image", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string ImageFileFilter {
            get {
                return ResourceManager.GetString("ImageFileFilter", resourceCulture);
            }
        }

        public static string ImageFileText {
            get {
                return ResourceManager.GetString("ImageFileText", resourceCulture);
            }
        }

        public static string ImageText {
            get {
                return ResourceManager.GetString("ImageText", resourceCulture);
            }
        }

        public static string JumpText {
            get {
                return ResourceManager.GetString("JumpText", resourceCulture);
            }
        }

        public static string KeyframePattern {
            get {
                return ResourceManager.GetString("KeyframePattern", resourceCulture);
            }
        }

        public static string LinearText {
            get {
                return ResourceManager.GetString("LinearText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap lyric {
            get {
                object obj = ResourceManager.GetObject("lyric", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string LyricFileFilter {
            get {
                return ResourceManager.GetString("LyricFileFilter", resourceCulture);
            }
        }

        public static string LyricFileText {
            get {
                return ResourceManager.GetString("LyricFileText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap monitor {
            get {
                object obj = ResourceManager.GetObject("monitor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap monitor_rgb {
            get {
                object obj = ResourceManager.GetObject("monitor_rgb", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string MovieFileFilter {
            get {
                return ResourceManager.GetString("MovieFileFilter", resourceCulture);
            }
        }

        public static string MovieFileText {
            get {
                return ResourceManager.GetString("MovieFileText", resourceCulture);
            }
        }

        public static string MovieText {
            get {
                return ResourceManager.GetString("MovieText", resourceCulture);
            }
        }

        public static string OpacityText {
            get {
                return ResourceManager.GetString("OpacityText", resourceCulture);
            }
        }

        public static string SceneText {
            get {
                return ResourceManager.GetString("SceneText", resourceCulture);
            }
        }

        public static string ScriptFileFilter {
            get {
                return ResourceManager.GetString("ScriptFileFilter", resourceCulture);
            }
        }

        public static string ScriptFileText {
            get {
                return ResourceManager.GetString("ScriptFileText", resourceCulture);
            }
        }

        public static string SplineText {
            get {
                return ResourceManager.GetString("SplineText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap text_box {
            get {
                object obj = ResourceManager.GetObject("text_box", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap text_box_blank {
            get {
                object obj = ResourceManager.GetObject("text_box_blank", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap text_tree {
            get {
                object obj = ResourceManager.GetObject("text_tree", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string TextFileFilter {
            get {
                return ResourceManager.GetString("TextFileFilter", resourceCulture);
            }
        }

        public static string TextFileText {
            get {
                return ResourceManager.GetString("TextFileText", resourceCulture);
            }
        }

        public static string TextText {
            get {
                return ResourceManager.GetString("TextText", resourceCulture);
            }
        }

        public static global::System.Drawing.Bitmap vbscript {
            get {
                object obj = ResourceManager.GetObject("vbscript", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string WavFileFilter {
            get {
                return ResourceManager.GetString("WavFileFilter", resourceCulture);
            }
        }

        public static string XCenterText {
            get {
                return ResourceManager.GetString("XCenterText", resourceCulture);
            }
        }

        public static string XPositionText {
            get {
                return ResourceManager.GetString("XPositionText", resourceCulture);
            }
        }

        public static string XRotationText {
            get {
                return ResourceManager.GetString("XRotationText", resourceCulture);
            }
        }

        public static string XScaleText {
            get {
                return ResourceManager.GetString("XScaleText", resourceCulture);
            }
        }

        public static string YCenterText {
            get {
                return ResourceManager.GetString("YCenterText", resourceCulture);
            }
        }

        public static string YPositionText {
            get {
                return ResourceManager.GetString("YPositionText", resourceCulture);
            }
        }

        public static string YRotationText {
            get {
                return ResourceManager.GetString("YRotationText", resourceCulture);
            }
        }

        public static string YScaleText {
            get {
                return ResourceManager.GetString("YScaleText", resourceCulture);
            }
        }

        public static string ZCenterText {
            get {
                return ResourceManager.GetString("ZCenterText", resourceCulture);
            }
        }

        public static string ZPositionText {
            get {
                return ResourceManager.GetString("ZPositionText", resourceCulture);
            }
        }

        public static string ZRotationText {
            get {
                return ResourceManager.GetString("ZRotationText", resourceCulture);
            }
        }

        public static string ZScaleText {
            get {
                return ResourceManager.GetString("ZScaleText", resourceCulture);
            }
        }

        #endregion Public Properties
    }
}
