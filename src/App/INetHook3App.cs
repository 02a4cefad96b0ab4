using Dorriria.App.Types;

namespace Dorriria.App
{
	/// <summary>
	/// The interface an add-in class implements so that the host can load, run and notify it. The
	/// class needs a public parameterless constructor.
	/// </summary>
	public interface INetHook3App
	{
		/// <summary>
		/// Called on every loaded add-in when the host starts its add-ins.
		/// </summary>
		/// <param name="param">The host's parameter.</param>
		void Init(int param);

		/// <summary>
		/// Runs the add-in.
		/// </summary>
		/// <param name="param">The host's parameter.</param>
		/// <returns>The add-in's result, passed back to the host.</returns>
		int Run(int param);

		/// <summary>
		/// Called before the add-in is unloaded.
		/// </summary>
		/// <param name="param">The host's parameter.</param>
		void Close(int param);

		/// <summary>
		/// Passes a host event to the add-in.
		/// </summary>
		/// <param name="Event">The event.</param>
		void Notify(MCamEvent Event);

		/// <summary>
		/// Asked when the add-in is loaded. The add-in must answer exactly the hook version it is
		/// given (2300) to be accepted.
		/// </summary>
		/// <param name="hookVersion">The hook version of this library.</param>
		/// <returns>The hook version the add-in was built for.</returns>
		int Version(int hookVersion);

		/// <summary>
		/// Passes the new state of an operation the host computes on another thread.
		/// </summary>
		/// <param name="opId">The operation's id.</param>
		/// <param name="state">Its new state.</param>
		void MultiThreadOpStateNotify(int opId, MCamMultiThreadOpState state);
	}
}
