/*
 * Base command: Execute does nothing and no notifications are listed; subclasses override both,
 * and SetView links the command to its view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SimpleCommand:Notifier,ICommand
{
	protected View View{get;private set;}
	
    public virtual void Execute(string notificationName, params object[] args)
    {
    }

	public void SetView (View view)
	{
        View = view;
    }

    public virtual IList<string> ListNotificationInterests()
    {
        return new List<string>();
    }
}
