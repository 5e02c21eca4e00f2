/// <summary>
/// Adds no members; all its behaviour is inherited from HumanWorkerBase.
/// </summary>
public class HumanWorker :  HumanWorkerBase{
}
