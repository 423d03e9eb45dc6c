/*
 * Plays particle effects by id and recycles them. Add takes a pooled transform for the id or
 * instantiates Resources.Load(package/id), wraps it in a reused ParticleEntity, then parents,
 * plays and records it by id; effects with a positive lifetime are also tracked for expiry. Update
 * must be called regularly to remove expired effects. Remove stops an effect and either destroys
 * its object or parks it under an inactive pool object for the next Create with the same id, and
 * the ParticleEntity itself is recycled either way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ParticleEntity
{
    public string id;
    public string package;
    public Transform transform;
    public ParticleSystem[] psList;
    /// <summary>
    /// Absolute realtimeSinceStartup at which Update removes the effect; set only when a positive
    /// lifetime was given.
    /// </summary>
    public float time;
    /// <summary>
    /// When true, Remove destroys the object instead of pooling it.
    /// </summary>
    public bool isDestroy;
}

public class ParticleManager
{
    public static readonly ParticleManager instance = new ParticleManager();

    /// <summary>
    /// Spare ParticleEntity objects; Remove clears their transform and psList before pushing them
    /// here.
    /// </summary>
    Stack<ParticleEntity> pools;
    /// <summary>
    /// Idle transforms per effect id, parked under particlePool.
    /// </summary>
    Dictionary<string, Stack<Transform>> poolDic;
    Dictionary<string, List<ParticleEntity>> particleDic;
    /// <summary>
    /// Holds only effects with a positive lifetime; Update scans this list.
    /// </summary>
    List<ParticleEntity> particles;
    Transform particlePool;

    public ParticleManager()
    {
        pools = new Stack<ParticleEntity>();
        poolDic = new Dictionary<string, Stack<Transform>>();
        particleDic = new Dictionary<string, List<ParticleEntity>>();
        particles = new List<ParticleEntity>();

        GameObject obj = new GameObject("Particle");
        // The pool parent is inactive, so transforms parented here are no longer shown even though
        // they are not deactivated themselves.
        obj.SetActive(false);
        particlePool = obj.transform;
        particlePool.parent = PoolManager.Instance.PoolRoot;
    }

    public void Update()
    {
        ParticleEntity data;

        int count = particles.Count;

        int i = 0;

        while (i < count)
        {
            data = particles[i];

            // Entries with time 0 or less are never expired here. Example: Add with lifetime 2 at
            // time 10 stores 12, and the first Update after 12 removes it.
            if (data != null && data.time > 0 && Time.realtimeSinceStartup > data.time)
            {
                Remove(data);
                // Remove takes the entry out of particles, so the index stays put and only the
                // count shrinks.
                count--;
            }
            else
            {
                i++;
            }
        }
    }

    public ParticleEntity Add(string package, string id, float time, Transform parent, bool isDestroy)
    {
        Transform obj = Create(package, id);
        if (obj != null)
        {
            // Keeps the transform's current localPosition as its position under the new parent.
            return Add(package, id, obj, time, parent, obj.localPosition, isDestroy);
        }
        return null;
    }

    public ParticleEntity Add(string package, string id, float time, Transform parent, Vector3 position, bool isDestroy)
    {
        Transform obj = Create(package, id);
        if (obj != null)
        {
            return Add(package, id, obj, time, parent, position, isDestroy);
        }
        return null;
    }

    public ParticleEntity Add(string package, string id, Transform transform, float time, Transform parent, Vector3 position, bool isDestroy)
    {
        if (transform != null)
        {
            ParticleEntity data;
            if (pools.Count > 0)
            {
                data = pools.Pop();
            }
            else
            {
                data = new ParticleEntity();
            }

            data.package = package;
            data.id = id;
            // Recycled entities come back with psList null, so the components are read from the
            // new transform.
            if (data.psList == null)
            {
                data.psList = transform.GetComponentsInChildren<ParticleSystem>();
            }
            if (time == 0)
            {
                // A lifetime of 0 means it is derived from the particle systems. A result of -1
                // (looping) or 0 leaves the effect untracked, so it lasts until Remove or Clear.
                time = GetParticleSystemTime(data);
            }
            data.transform = transform;
            data.isDestroy = isDestroy;
            transform.parent = parent;
            transform.localPosition = position;

            List<ParticleEntity> list;
            if (!particleDic.TryGetValue(id, out list))
            {
                list = new List<ParticleEntity>();
                particleDic.Add(id, list);
            }
            list.Add(data);

            if (time > 0)
            {
                data.time = Time.realtimeSinceStartup + time;
                particles.Add(data);
            }

            PlayParticle(data);

            return data;
        }

        return null;
    }

    public Transform Create(string package, string id)
    {
        Transform cacheObj = GetAtPool(id);

        if (cacheObj == null)
        {
            GameObject obj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(package + "/" + id));
            if (obj != null)
            {
                return obj.transform;
            }
        }

        return cacheObj;
    }

    public void Remove(ParticleEntity data)
    {
        // This removal does nothing for untracked effects, which are still found in particleDic by
        // id.
        particles.Remove(data);

        List<ParticleEntity> list;
        if (particleDic.TryGetValue(data.id, out list))
        {
            list.Remove(data);
        }

        StopParticle(data);

        if (data.isDestroy)
        {
            DestroyParticle(data);
        }
        else
        {
            AddToPool(data);
        }
    }

    public void Clear()
    {
        int i;

        int count = particles.Count;
        // Only tracked effects have their objects destroyed here; particleDic is cleared without
        // touching the objects of untracked effects.
        for (i = 0; i < count; i++)
        {
            var data = particles[i];
            if (data != null)
            {
                data.psList = null;
                UnityEngine.Object.Destroy(data.transform.gameObject);
                data.transform = null;
            }
        }
        particles.Clear();
        particleDic.Clear();
        pools.Clear();

        Transform[] list;
        foreach (var stack in poolDic.Values)
        {
            list = stack.ToArray();
            count = list.Length;
            for (i = 0; i < count; i++)
            {
                UnityEngine.Object.Destroy(list[i].gameObject);
            }
        }
        poolDic.Clear();
    }

    void PlayParticle(ParticleEntity data)
    {
        ParticleSystem ps;

        int count = data.psList.Length;

        for (int i = 0; i < count; i++)
        {
            ps = data.psList[i];
            if (!ps.isPlaying)
                ps.Play();
        }
    }

    void StopParticle(ParticleEntity data)
    {
        ParticleSystem ps;

        int count = data.psList.Length;

        for (int i = 0; i < count; i++)
        {
            ps = data.psList[i];
            if (ps.isPlaying)
                ps.Stop();
        }
    }

    void DestroyParticle(ParticleEntity data)
    {
        if (data.transform != null)
        {
            data.psList = null;
            UnityEngine.Object.Destroy(data.transform.gameObject);
            data.transform = null;
        }

        // The entity is recycled even though its object was destroyed.
        pools.Push(data);
    }

    void AddToPool(ParticleEntity data)
    {
        Stack<Transform> stack;
        if (!poolDic.TryGetValue(data.id, out stack))
        {
            stack = new Stack<Transform>();
            poolDic.Add(data.id, stack);
        }
        stack.Push(data.transform);
        // Reparenting under the inactive pool object hides the effect until Create pops it again.
        data.transform.parent = particlePool;
        data.transform = null;
        data.psList = null;

        pools.Push(data);
    }

    Transform GetAtPool(string id)
    {
        Stack<Transform> stack;
        if (poolDic.TryGetValue(id, out stack) && stack.Count > 0)
        {
            return stack.Pop();
        }
        return null;
    }

    float GetParticleSystemTime(ParticleEntity data)
    {
        float time;
        float maxTime = 0;

        int count = data.psList.Length;
        for (int i = 0; i < count; i++)
        {
            var ps = data.psList[i];
            var em = ps.emission;
            if (em.enabled)
            {
                if (ps.loop)
                {
                    // Any enabled looping system makes the whole effect unbounded.
                    return -1;
                }
                // With a maximum emission rate of zero or less, only one particle lifetime after
                // the delay counts; otherwise the longer of duration and lifetime counts. Example:
                // delay 0.5, duration 2, lifetime 1.5 and rate 10 give 2.5; with rate 0 the same
                // values give 2.0.
                if (ps.emission.rate.constantMax <= 0)
                {
                    time = ps.startDelay + ps.startLifetime;
                }
                else
                {
                    time = ps.startDelay + Mathf.Max(ps.duration, ps.startLifetime);
                }
                if (time > maxTime)
                {
                    maxTime = time;
                }
            }
        }

        // Systems with emission disabled are ignored, so if none is enabled the result is 0.
        return maxTime;
    }
}
