namespace Aoe3RecRenamer.DAL {
  public enum GameVersions
  {
    /// <summary>
    /// Never produced by Processor.process.
    /// </summary>
    NOT_SET = -1,  // not currently used here

    PRE_105,  // version string before 4.0106.0221.3285

    POST_105  // version string 4.0106.0221.3285 or later
  }
}
