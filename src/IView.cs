/*
 * A view is bound to a GameObject, shown, hidden, destroyed and given a command.
 */
using UnityEngine;

public interface IView
{
    void Activation(GameObject go);
    void Showing();
    void Hiding();
    void Destroy();
    void SetCommand(ICommand command);
}
