/*
 * Runs a small state machine whose states are IFSMState instances created by reflection and keyed
 * by int id. Assigning State exits the current state, remembers the old id and enters the new
 * state with the data object given to the constructor. Update calls Execute on the current state
 * each time it runs.
 */
using System;
using System.Collections.Generic;

public class FSM
{
    private Dictionary<int ,IFSMState> stateDic;
    private object data;
    private IFSMState nowState;
    private int stateId;
    private int prevStateId;

    public FSM(object data)
    {
        this.data = data;
        this.stateDic = new Dictionary<int,IFSMState>();
    }

    public void Update()
    {
        if (this.nowState != null)
        {
            this.nowState.Execute();
        }
    }

    public void Add(int stateId, Type type)
    {
        if (this.stateDic.ContainsKey(stateId))
        {
            this.stateDic.Remove(stateId);
        }

        // The type needs a public parameterless constructor. Adding an existing id replaces its
        // instance.
        this.stateDic.Add(stateId, (IFSMState)Activator.CreateInstance(type));
    }

    public void Remove(int stateId)
    {
        this.stateDic.Remove(stateId);
    }

    public int State
    {
        get
        {
            return this.stateId;
        }
        set
        {
            // Assigning the current id again does nothing, so Enter is not re-run.
            if (this.stateId != value)
            {
                this.prevStateId = this.stateId;
                this.stateId = value;

                if (this.nowState != null)
                {
                    this.nowState.Exit();
                    this.nowState = null;
                }

                // An unregistered id still becomes State but leaves no current state, so Update
                // does nothing until a registered id is set.
                if (this.stateDic.TryGetValue(this.stateId, out this.nowState))
                {
                    this.nowState.Enter(this.data);
                }
            }
        }
    }

    public int PrevState
    {
        get
        {
            return this.prevStateId;
        }
    }

    public IFSMState GetPrevState()
    {
        IFSMState res;
        this.stateDic.TryGetValue(this.prevStateId, out res);
        return res;
    }
}
