using VikingEngine;

namespace Game.Director
{
    /// <summary>
    /// One step of a cutscene run by DirectorBehaviour; a subclass has to call EndKeyframe, or the
    /// director never moves on.
    /// </summary>
    internal abstract class Keyframe
    {
        protected DirectorBehaviour director { get; private set; }

        private bool waitingToEnd;
        private bool ended;
        private float endTime;
        private float timeToWait;

        /// <summary>
        /// Called when the keyframe starts.
        /// </summary>
        protected abstract void OnKeyframeStart();

        /// <summary>
        /// Called every frame.
        /// </summary>
        protected abstract void OnKeyframeUpdate();

        /// <summary>
        /// Called after the keyframe ends and before the director moves to the next keyframe.
        /// </summary>
        protected abstract void OnKeyframeEnd();

        /// <summary>
        /// Called if it ends early, before the keyframe ends.
        /// </summary>
        protected abstract void OnKeyframeEndEarly();

        public Keyframe(float delayBeforeEnding)
        {
            timeToWait = delayBeforeEnding;
        }

        public void Start(DirectorBehaviour director, bool skipMode)
        {
            this.director = director;
            OnKeyframeStart();
            // In skip mode the start effects still run and are then cut short, so state changes
            // still take place.
            if (skipMode)
            {
                EndEarly();
            }
        }

        public void EndEarly()
        {
            OnKeyframeEndEarly();
            EndKeyframeImmediately();
        }

        public virtual void Update()
        {
            // During the wait OnKeyframeUpdate is no longer called.
            if (waitingToEnd)
            {
                if (Engine.TotalSeconds > endTime)
                {
                    EndKeyframeImmediately();
                }
            }
            else
            {
                OnKeyframeUpdate();
            }
        }

        protected void EndKeyframe()
        {
            // A delay of zero or less ends at once and advances the director inside the same call.
            if (timeToWait <= 0)
            {
                EndKeyframeImmediately();
            }
            else
            {
                waitingToEnd = true;
                endTime = Engine.TotalSeconds + timeToWait;
            }
        }

        private void EndKeyframeImmediately()
        {
            // A keyframe that already ended during its start in skip mode does not end again.
            if (ended)
            {
                return;
            }
            ended = true;
            waitingToEnd = false;
            OnKeyframeEnd();
            // Call this last, because the director starts the next keyframe from inside this call.
            director.NextKeyframe();
        }
    }
}
