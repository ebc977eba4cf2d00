/*
 * Keeps, for each user tab, a list of output images. The tab-to-list dictionary is guarded by a
 * reader/writer lock, and each list is guarded by a monitor lock on the list itself. Callers fetch
 * the list under the dictionary lock, release it, then lock just that list. Operations on
 * different tabs therefore don't block each other.
 */
namespace Renlerix.Enterprise.SocialMedia.Managers.Global {

   using System.Collections.Generic;
   using System.Linq;
   using System.Threading;
   using Renlerix.Enterprise.SocialMedia.Objects;

   public class OutputImagesManager {
      
      private readonly ReaderWriterLockSlim locker;
      private readonly Dictionary<UserTab, IList<OutputImage>> outputImages;

      public OutputImagesManager() {
         locker = new ReaderWriterLockSlim();
         outputImages = new Dictionary<UserTab, IList<OutputImage>>();
      }

      /// <summary>
      /// Creates the tab's list on first use. A duplicate image, as judged by OutputImage equality,
      /// is ignored.
      /// </summary>
      public void Add(UserTab tab, OutputImage image) {
         var images = AddList(tab);
         lock (images) {
            if (!images.Contains(image))
               images.Add(image);
         }
      }

      public bool Exists(UserTab tab, string imageLocation) {
         var images = GetList(tab);
         lock (images) {
            // The probe image carries only ImageLocation. A match therefore depends on how
            // OutputImage equality treats the other fields.
            return images.Contains(GetOutputImage(imageLocation));
         }
      }

      public IEnumerable<OutputImage> GetAll(UserTab tab) {
         var images = GetList(tab);
         lock (images) {
            // Returns a copy taken under the list lock, so callers can enumerate it while other
            // threads add or remove images.
            return images.ToList();
         }
      }

      public void Remove(UserTab tab, string image) {
         var images = GetList(tab);
         lock (images) {
            images.Remove(GetOutputImage(image));
         }
      }

      /// <summary>
      /// Drops the whole list for the tab. A thread that already fetched that list can still lock
      /// and change it, but those changes are no longer reachable.
      /// </summary>
      public void Remove(UserTab tab) {
         try {
            locker.EnterWriteLock();
            outputImages.Remove(tab);
         } finally {
            locker.ExitWriteLock();
         }
      }

      /// <summary>
      /// Lookup and insert happen under one write lock, so two first calls for the same tab end up
      /// sharing one list.
      /// </summary>
      private IList<OutputImage> AddList(UserTab tab) {
         try {
            locker.EnterWriteLock();
            IList<OutputImage> images;
            if (!outputImages.TryGetValue(tab, out images))
               outputImages[tab] = images = new List<OutputImage>();
            return images;
         } finally {
            locker.ExitWriteLock();
         }
      }

      private IList<OutputImage> GetList(UserTab tab) {
         try {
            locker.EnterReadLock();
            IList<OutputImage> images;
            // An unknown tab gets a fresh empty list that is not stored. Exists then returns
            // false, GetAll returns empty, and Remove does nothing.
            return !outputImages.TryGetValue(tab, out images) ? new List<OutputImage>() : images;
         } finally {
            locker.ExitReadLock();
         }
      }

      private OutputImage GetOutputImage(string image) {
         return new OutputImage {
            ImageLocation = image
         };
      }
   }
}
