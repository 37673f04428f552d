using System.Windows.Forms;

namespace AdvancedSchedulePro
{
public abstract class ActionPreStartRequest
{
	protected bool _noReplyFlag;
	public virtual void Reset()
	{
		_noReplyFlag = false;
	}
	public abstract bool RequestActionReady();
}
public class SimpleActionPreStartRequest : ActionPreStartRequest
{
	/// <summary>
	/// The single instance is created on first access and then reused by every action that asks for
	/// it.
	/// </summary>
	private static SimpleActionPreStartRequest _instance = null;
	public static SimpleActionPreStartRequest Instance
	{
		get
		{
			_instance = _instance ?? new SimpleActionPreStartRequest();
			return _instance;
		}
	}
	#region Constructors

	private SimpleActionPreStartRequest()
	{
	}
	#endregion
	#region ActionPreStartRequest Members

	/// <summary>
	/// Always reports ready, so actions using this request start with no check beforehand.
	/// </summary>
	public override bool RequestActionReady()
	{
		return true;
	}

	#endregion
}
}
