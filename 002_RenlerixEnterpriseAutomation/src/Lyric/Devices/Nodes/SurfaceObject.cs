using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    /// <summary>
    /// A surface of a 3D object holding textures; its IIUpdate and ShowInAltT flags apply to every
    /// texture on it.
    /// </summary>
    public class SurfaceObject
    {
        private static readonly Dictionary<string, Type> texturesTypeNameTable;
        static SurfaceObject()
        {
            texturesTypeNameTable = new Dictionary<string, Type>();
            texturesTypeNameTable["Texture"] = typeof(TextureObject);
        }

        public SurfaceObject()
        {
            // Reads "Texture" child nodes as TextureObject.
            Textures = new ListObject<TextureObject>() { TypeNameTable = texturesTypeNameTable };
            // Each added texture gets this surface as its parent, which its display name and flags
            // rely on.
            Textures.ItemAdded += Textures_ItemAdded;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the template supports IIUpdate.
        /// </summary>
        public bool IIUpdate { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the parent object for this surface.
        /// </summary>
        [XmlIgnore]
        public _3dObjectNode ParentObject { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the surface is available in alt-T.
        /// </summary>
        public bool ShowInAltT { get; set; }

        [XmlElement]
        public ListObject<TextureObject> Textures { get; private set; }

        private void Textures_ItemAdded(TextureObject texture)
        {
            // When a texture is added, set the parent for the texture
            texture.ParentSurface = this;
        }
    }
}
