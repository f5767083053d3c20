/// <summary>
/// UI window type that adds nothing to its UIInstance base.
/// </summary>
public class ExitWindow : UIInstance {
}
