/*
 * Caches which configured custom data source matches a given name, falling back to RSS icons and
 * logos when none does. Get first checks the cache under a read lock. On a miss, TryCreate scans
 * the options under the write lock and stores the result.
 */
using System.Drawing;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.Managers.Global
{
    public class CustomDataSourceManager
    {
        private readonly ApplicationController _applicationController;
        private readonly ReaderWriterLockSlim _lock;
        /// <summary>
        /// Holds null for names that matched nothing, so those names are not rescanned until Clear.
        /// </summary>
        private readonly Dictionary<string, CustomDataSource> _cache;

        public CustomDataSourceManager(ApplicationController applicationController)
        {
            _applicationController = applicationController;
            _lock = new ReaderWriterLockSlim();
            _cache = new Dictionary<string, CustomDataSource>();
        }

        public void Clear()
        {
            _lock.EnterWriteLock();
            // Empties the cache so the next lookups scan the configured sources again.
            _cache.Clear();
            _lock.ExitWriteLock();
        }

        public CustomDataSource Get(string name)
        {
            return GetInner(name) ?? TryCreate(name);
        }

        public Image GetIcon(string name)
        {
            var custom = Get(name);

            if (custom == null)
            {
                return ImageCacher.GetImage("rss");
            }

            // Falls back to the RSS image both when nothing matches and when the icon file yields
            // no image.
            return ImageCacher.GetImageFromFile(custom.IconPath) ?? ImageCacher.GetImage("rss");
        }

        public string GetLogoLocation(string name)
        {
            var custom = Get(name);

            if (custom == null)
            {
                return _applicationController.MainController.GlobalOptions.Logos.RssLogoLocation;
            }

            // A matched source returns its LogoPath as is, with no RSS fallback.
            return custom.LogoPath;
        }

        private CustomDataSource TryCreate(string name)
        {
            try
            {
                _lock.EnterWriteLock();

                CustomDataSource custom;
                // Checked again under the write lock because another thread may have stored this
                // name between GetInner and here. The first source whose IsMatch accepts the name
                // wins.
                if (!_cache.TryGetValue(name, out custom))
                {
                    custom =
                        _cache[name] =
                        _applicationController.MainController.GlobalOptions.Logos.CustomDataSources.FirstOrDefault(c => c.IsMatch(name));
                }

                return custom;
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        private CustomDataSource GetInner(string name)
        {
            try
            {
                _lock.EnterReadLock();
                return _cache.ContainsKey(name) ? _cache[name] : null;
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
    }
}
