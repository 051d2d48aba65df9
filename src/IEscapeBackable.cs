/// <summary>
/// Gets EscapeButtonAction when it is on top of EscapeButtonHandler's stack.
/// </summary>
public interface IEscapeBackable
{
    void EscapeButtonAction();
}
