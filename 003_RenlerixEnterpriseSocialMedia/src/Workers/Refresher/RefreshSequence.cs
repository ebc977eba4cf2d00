/*
 * Runs refresh stages in the order they were added and hands each the same RefreshPageInfo;
 * because Run catches nothing, a stage that throws stops the stages after it.
 */
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Workers.Refresher.Stages;

namespace Renlerix.Enterprise.SocialMedia.Workers.Refresher
{
    public class RefreshSequence
    {
        private readonly SynchronizedList<IRefreshStage> stages;
        
        public RefreshSequence()
        {
            stages = new SynchronizedList<IRefreshStage>();
        }

        public void AddStages(params IRefreshStage[] refreshStages)
        {
            stages.AddRange(refreshStages);
        }

        public void Run(RefreshPageInfo info)
        {
            foreach (IRefreshStage stage in stages)
            {
                stage.Run(info);
            }
        }
    }
}
