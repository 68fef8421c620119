/// <summary>
/// Names the two player sides that paddle and net scripts choose between.
/// </summary>
public class MyConstants{
	public enum PlayerNumbers {PLAYER1, PLAYER2};

	public MyConstants(){}
}
