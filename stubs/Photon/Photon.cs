// Stand-in for Photon PUN Classic, offline: PhotonView.RPC calls the [PunRPC] method on the view's GameObject locally, sent by the local player.
using System;
using System.Reflection;
using UnityEngine;

namespace Photon
{
    public class PunBehaviour : UnityEngine.MonoBehaviour { }
}

public enum PhotonTargets
{
    /// <summary>
    /// Real PUN also has Others, MasterClient and buffered targets; only All exists here.
    /// </summary>
    All
}

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonPlayer
{
    internal static readonly PhotonPlayer Local = new PhotonPlayer(true);

    public bool IsLocal { get; private set; }

    public PhotonPlayer(bool isLocal) { IsLocal = isLocal; }
}

public struct PhotonMessageInfo
{
    public PhotonPlayer sender { get; private set; }

    public PhotonMessageInfo(PhotonPlayer sender) { this.sender = sender; }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    public static PhotonView Get(Component component)
    {
        for (Transform t = component.transform; t != null; t = t.parent)
        {
            PhotonView view = t.GetComponent<PhotonView>();
            if (view != null)
                return view;
        }
        return null;
    }

    /// <summary>
    /// The target is never read and nothing goes over the network: every matching [PunRPC] method
    /// on this object's components runs before RPC returns.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool found = false;
        foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
        {
            for (Type type = mb.GetType(); type != null && type != typeof(UnityEngine.MonoBehaviour); type = type.BaseType)
            {
                foreach (MethodInfo m in type.GetMethods(flags | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName || m.GetCustomAttribute<PunRPC>() == null)
                        continue;
                    ParameterInfo[] ps = m.GetParameters();
                    object[] args = parameters ?? new object[0];
                    if (ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo))
                    {
                        Array.Resize(ref args, args.Length + 1);
                        args[args.Length - 1] = new PhotonMessageInfo(PhotonPlayer.Local);
                    }
                    m.Invoke(mb, args);
                    found = true;
                }
            }
        }
        if (!found)
            Debug.LogError("PhotonView on " + name + " has no [PunRPC] method " + methodName);
    }
}
