/*
 * Exposes one texture file of a 3D object's surface as a file template. The owning SurfaceObject
 * sets ParentSurface when the texture is added to its Textures list. The display name, IIUpdate
 * and ShowInAltT all read through that link. A texture with no parent gives an empty display name
 * and true for both flags.
 */
using System.Drawing;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Renlerix.Enterprise.Automation.Properties;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    public class TextureObject : ILyricFileTemplate
    {
        /// <summary>
        /// Gets or sets the file.
        /// </summary>
        [XmlText]
        public string File { get; set; }

        /// <summary>
        /// Gets or sets the parent surface for this texture.
        /// </summary>
        [XmlIgnore]
        public SurfaceObject ParentSurface { get; set; }

        #region ILyricFileTemplate Members

        /// <summary>
        /// Example: object "Cube", surface "Front", with this texture third in the surface's list,
        /// gives "Cube, Front, 2", since the index is zero-based. The name is empty unless both the
        /// surface and that surface's parent object are set.
        /// </summary>
        string ILyricTemplate.DisplayName
        {
            // The display name is the parent object name, the surface name and the texture index, separated by commas
            get
            {
                if (ParentSurface == null || ParentSurface.ParentObject == null)
                {
                    return string.Empty;
                }

                string displayName = ParentSurface.ParentObject.Name + ", " + ParentSurface.Name;
                int textureIndex = ParentSurface.Textures.IndexOf(this);
                return displayName + ", " + textureIndex;
            }
        }

        string ILyricFileTemplate.Filter
        {
            get { return Resources.ImageFileFilter; }
        }

        bool ILyricTemplate.IIUpdate
        {
            get
            {
                // A texture not yet attached to a surface reports true instead of reading a
                // surface flag.
                if (ParentSurface == null)
                {
                    return true;
                }

                return ParentSurface.IIUpdate;
            }
        }

        Image ILyricTemplate.Image
        {
            get { return Resources.cube_green; }
        }

        bool ILyricTemplate.ShowInAltT
        {
            get
            {
                if (ParentSurface == null)
                {
                    return true;
                }

                return ParentSurface.ShowInAltT;
            }
        }

        LyricTemplateType ILyricTemplate.Type
        {
            get { return LyricTemplateType.Texture; }
        }

        string ILyricTemplate.Value
        {
            get { return this.File; }
        }

        #endregion ILyricFileTemplate Members
    }
}
