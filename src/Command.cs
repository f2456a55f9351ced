/// <summary>
/// Turns an old STATE value into a new one in a single call.
/// </summary>
public interface Command<STATE>
{
	STATE NewState( STATE oldState );
}
