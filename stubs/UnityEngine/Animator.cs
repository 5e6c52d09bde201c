// Stand-in for Unity's Animator and StateMachineBehaviour. States named after a parameter stand in for the
// controller asset: a bool enters and exits its state, a trigger enters it for the state's length.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        sealed class State
        {
            internal float length;
            internal StateMachineBehaviour[] behaviours;
        }

        Dictionary<string, State> states = new Dictionary<string, State>();
        Dictionary<string, float> playing = new Dictionary<string, float>();

        // Scene setup, in place of the controller asset. A length of 0 keeps a bool's state until it is set false.
        public void AddState(string parameter, float length, params StateMachineBehaviour[] behaviours)
        {
            states[parameter] = new State { length = length, behaviours = behaviours };
        }

        // Float parameters feed only the controller's blend of clips, which placeholders have none of.
        public void SetFloat(string name, float value) { }

        public void SetBool(string name, bool value)
        {
            if (value && !playing.ContainsKey(name))
                Enter(name, 0f);
            else if (!value && playing.ContainsKey(name))
                Exit(name);
        }

        public void SetTrigger(string name)
        {
            if (states.TryGetValue(name, out State s))
            {
                if (playing.ContainsKey(name))
                    playing[name] = s.length;
                else
                    Enter(name, s.length);
            }
        }

        void Enter(string name, float length)
        {
            if (!states.TryGetValue(name, out State s))
                return;
            playing[name] = length;
            foreach (StateMachineBehaviour b in s.behaviours)
                b.OnStateEnter(this, new AnimatorStateInfo(), 0);
        }

        void Exit(string name)
        {
            playing.Remove(name);
            foreach (StateMachineBehaviour b in states[name].behaviours)
                b.OnStateExit(this, new AnimatorStateInfo(), 0);
        }

        // Each frame: OnStateUpdate for the states playing, and the end of a trigger's state when its time is up.
        internal void Tick(float deltaTime)
        {
            foreach (string name in new List<string>(playing.Keys))
            {
                if (!playing.ContainsKey(name) || destroyed)
                    continue;
                foreach (StateMachineBehaviour b in states[name].behaviours)
                    b.OnStateUpdate(this, new AnimatorStateInfo(), 0);
                float left = playing[name];
                if (left > 0 && playing.ContainsKey(name))
                {
                    playing[name] = left - deltaTime;
                    if (left - deltaTime <= 0)
                        Exit(name);
                }
            }
        }

        internal override Component CloneState()
        {
            var a = (Animator)base.CloneState();
            a.playing = new Dictionary<string, float>();
            return a;
        }
    }
}
