// Stand-in for the RAIN AI library: the AI that custom actions receive (its Body and WorkingMemory) and the
// RAINAction base. The behaviour tree that runs the actions is scene data: the host calls Start, Execute, Stop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Memory
{
    public class RAINMemory
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();
        public void SetItem<T>(string name, T value) => items[name] = value;
        public T GetItem<T>(string name) => items.TryGetValue(name, out object v) && v is T t ? t : default;
    }
}

namespace RAIN.Core
{
    public class AI
    {
        public GameObject Body;
        public RAIN.Memory.RAINMemory WorkingMemory = new RAIN.Memory.RAINMemory();
    }
}

namespace RAIN.Action
{
    public class RAINActionAttribute : Attribute { }

    public class RAINAction
    {
        public enum ActionResult { SUCCESS, RUNNING, FAILURE }

        public virtual void Start(RAIN.Core.AI ai) { }
        public virtual ActionResult Execute(RAIN.Core.AI ai) => ActionResult.SUCCESS;
        public virtual void Stop(RAIN.Core.AI ai) { }
    }
}
