/*
 * Declares two calls by which a view receives the current porter job.
 */
namespace PorterTracking.Core
{
  public interface ISynchView
  {
    void LoadDataForPorterJob(PorterJob currentJob);

    void SetCurrentPorterJob(PorterJob currentJob);
  }
}
