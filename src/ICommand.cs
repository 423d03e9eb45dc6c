/*
 * Contract for a command that runs on named notifications, lists the names it handles and takes a
 * View.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface ICommand
{
	void Execute (string notificationName, params object[] args);
	IList<string> ListNotificationInterests ();
	void SetView (View view);
}
