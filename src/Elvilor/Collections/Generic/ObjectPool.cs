/*
 * Request reuses an inactive instance before calling CreateInstance, and Recycle moves it back,
 * with OnRequest and OnRecycle called at each move so subclasses only supply new instances.
 */
using System.Collections.Generic;

namespace Elvilor.Collections.Generic
{
    /// <summary>
    /// A pool of reusable objects: Request hands out an inactive one, or a new one from
    /// CreateInstance, and Recycle takes it back. m_listActive keeps the handed-out objects in the
    /// order they were requested.
    /// </summary>
    public abstract class ObjectPool<T> where T : class, IReusable
    {
        protected List<T> m_listActive = new List<T>();
        protected List<T> m_listInactive = new List<T>();

        protected abstract T CreateInstance();

        public virtual T Request()
        {
            T instance;
            if (m_listInactive.Count > 0)
            {
                // Takes the last inactive instance, so the most recently recycled one is reused
                // first and RemoveAt shifts nothing.
                instance = m_listInactive[m_listInactive.Count - 1];
                m_listInactive.RemoveAt(m_listInactive.Count - 1);
            }
            else
            {
                instance = CreateInstance();
            }
            // A null from CreateInstance is returned to the caller but not tracked.
            if (instance != null)
            {
                instance.OnRequest();
                m_listActive.Add(instance);
            }
            return instance;
        }

        public virtual void Recycle(T instance)
        {
            // Remove fails for an instance this pool did not hand out or already took back, so a
            // second Recycle does nothing and OnRecycle runs once.
            if (instance != null && m_listActive.Remove(instance))
            {
                instance.OnRecycle();
                m_listInactive.Add(instance);
            }
        }

        public virtual void Recycle(int index)
        {
            // Index is in request order: 0 is the oldest instance still active.
            if (index >= 0 && index < m_listActive.Count)
            {
                Recycle(m_listActive[index]);
            }
        }

        public virtual void RecycleAll()
        {
            // Walking backwards leaves the oldest active instance last in m_listInactive, so
            // Request reuses it first; active [A, B, C] becomes inactive [C, B, A].
            for (int i = m_listActive.Count - 1; i >= 0; i--)
            {
                T instance = m_listActive[i];
                instance.OnRecycle();
                m_listInactive.Add(instance);
            }
            m_listActive.Clear();
        }

        public int GetActiveCount()
        {
            return m_listActive.Count;
        }
    }
}
