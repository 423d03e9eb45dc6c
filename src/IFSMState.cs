/// <summary>
/// Enter takes an untyped payload that implementations cast to their own data type.
/// </summary>
public interface IFSMState
{
	/// <summary>
	/// 进入状态
	/// </summary>
	/// <param name="data"></param>
    void Enter(object data);
	/// <summary>
	/// 状态转变时执行该操作
	/// </summary>
    void Execute();
	/// <summary>
	/// 退出状态
	/// </summary>
    void Exit();
}
