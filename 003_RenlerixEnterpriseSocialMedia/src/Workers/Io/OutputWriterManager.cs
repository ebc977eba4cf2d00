/*
 * Picks a writer by the tab's scene type and writes the posts as text or XML, first deleting the
 * output file of the other format; for a scene type with no writer it does nothing at all.
 */
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;

namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    public class OutputWriterManager
    {
        private readonly SynchronizedDictionary<SceneType, IOutputWriter> writers;

        public OutputWriterManager(ApplicationController applicationController)
        {
            writers = new SynchronizedDictionary<SceneType, IOutputWriter>
                          {
                              {SceneType.Crawl, new CrawlOutputWriter(applicationController)},
                              {SceneType.Page, new PageOutputWriter(applicationController)}
                          };
        }

        public void Write(IEnumerable<UserPost> posts, UserTab tab)
        {
            IOutputWriter writer;
            if (!writers.TryGetValue(tab.OutputOptions.SceneType, out writer))
            {
                return;
            }

            RemoveOldFile(tab);

            if (tab.OutputOptions.OutputType == DataOutputType.Text)
            {
                writer.WriteToTxt(posts, tab);
            }
            else
            {
                writer.WriteToXml(posts, tab);
            }
        }

        private void RemoveOldFile(UserTab tab)
        {
            // The extension is the opposite of the current output type, so a Text tab loses its
            // old XML output and an XML tab its old text output.
            FileIo.DeleteFile(FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.OutputFilename, tab.OutputOptions.OutputType == DataOutputType.Text ? FileIo.XmlExtension : FileIo.TxtExtension));
        }
    }
}
