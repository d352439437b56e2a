/// <summary>
/// Values shared across scenes. VideoAppear 1 shows the garage's video reward button.
/// </summary>
public class GlobalValue {

	public static int VideoAppear = 1;

}
