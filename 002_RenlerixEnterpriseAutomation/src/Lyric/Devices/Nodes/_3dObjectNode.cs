/*
 * 3D object node that owns surfaces, each of which holds textures. GetTemplates flattens them,
 * yielding every texture of every surface in list order. Adding a surface to Surfaces sets its
 * ParentObject through the ItemAdded handler, which lets each texture build its display name from
 * the object and surface names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using MivaTro.Enterprise.Infrastructure.Objects;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Nodes
{
    public class _3dObjectNode : LyricNode
    {
        /// <summary>
        /// This table is handed to the surface list as its TypeNameTable and maps the name
        /// "Surface" to SurfaceObject.
        /// </summary>
        private static readonly Dictionary<string, Type> surfacesTypeNameTable;
        static _3dObjectNode()
        {
            surfacesTypeNameTable = new Dictionary<string, Type>();
            surfacesTypeNameTable["Surface"] = typeof(SurfaceObject);
        }

        public _3dObjectNode()
        {
            Surfaces = new ListObject<SurfaceObject>() { TypeNameTable = surfacesTypeNameTable };
            Surfaces.ItemAdded += Surfaces_ItemAdded;
        }

        #region Public properties

        [XmlElement]
        public ListObject<SurfaceObject> Surfaces { get; private set; }

        #endregion

        /// <summary>
        /// Runs lazily, so the surface and texture lists are read when the result is enumerated,
        /// not when the method is called.
        /// </summary>
        public override IEnumerable<ILyricTemplate> GetTemplates()
        {
            foreach (SurfaceObject surface in Surfaces)
            {
                foreach (TextureObject texture in surface.Textures)
                {
                    yield return texture;
                }
            }
        }

        private void Surfaces_ItemAdded(SurfaceObject surface)
        {
            // When a surface is added, set the parent object for the surface
            surface.ParentObject = this;
        }
    }
}
