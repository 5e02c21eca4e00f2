/// <summary>
/// Adds no members; all its behaviour is inherited from VelcroScrollBase.
/// </summary>
public class VelcroScroll : VelcroScrollBase {
}
