/*
 * Runs posted actions on the Unity main thread. init records the calling thread as the main thread
 * and creates a hidden, persistent GameObject whose coroutine waits for queued work each frame.
 * post runs an action at once when called on the recorded thread. Otherwise it appends the action
 * to a mutex-guarded list, which the coroutine swaps out and runs in order once allowDispatch sees
 * pending actions. Until init records a thread, none matches and every post is queued.
 */
using System.Threading;
using System.Collections.Generic;
using UnityEngine;

namespace welvabex {
    public class LyThread {

        public static void init() {
            MainThreadDispatcher.init();
        }
        
        public static void post(System.Action action) {
            MainThreadDispatcher.sendMessage(action);
        }

        internal static class MainThreadDispatcher {

            public static List<System.Action> msgQueue = new List<System.Action>();      
            private static Mutex queueMutex = new Mutex();
            private static MainThreadDispatchHelper dispatchHelper = null;
            private static Thread mainThread = null;

            public static void init() {

                if (mainThread == null) {
                    var currentThread = Thread.CurrentThread;
                    // The thread is accepted as main only if it is not MTA, has a managed id of 1
                    // or lower, and is not a pool thread. Otherwise mainThread stays null, the
                    // helper is still created, and every post is queued rather than run inline.
                    if (currentThread.GetApartmentState() == ApartmentState.MTA || currentThread.ManagedThreadId > 1 || currentThread.IsThreadPoolThread) {
                        Debug.Log("Trying to Init a WorkerThread as the MainThread! ");
                        //如果非常保险的话直接throw exception 避免可能注册callback到错误thread中 这里只报个log作提示
                    }
                    else {
                        mainThread = currentThread;
                    }
                }

                // Unity's bool conversion treats a destroyed helper as false, so calling init
                // again after the helper is destroyed builds a new one.
                if (!dispatchHelper)
                    createHelperGameObject();
            }

            private static void createHelperGameObject() {

                var go = new GameObject("MainThreadDispatchHelper");

                dispatchHelper = go.AddComponent<MainThreadDispatchHelper>();
                dispatchHelper.hideFlags = go.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;

                // DontDestroyOnLoad keeps the helper alive across scene loads, so dispatching goes
                // on when scenes change.
                UnityEngine.Object.DontDestroyOnLoad(go);       
            }


            public static void dispatchMessage() {
                if (msgQueue != null && msgQueue.Count > 0) {
                    List<System.Action> useList;
                    queueMutex.WaitOne();
                    // The list is swapped under the lock and run outside it, so actions posted
                    // while the batch runs go into the new list and wait for a later frame.
                    useList = msgQueue;
                    msgQueue = new List<System.Action>();
                    queueMutex.ReleaseMutex();

                    // An exception in one action is logged, so the rest of the batch and the
                    // dispatch coroutine keep running.
                    foreach (var action in useList) {
                        try {
                            action();
                        }
                        catch (System.Exception e) {
                            Debug.LogError(e);
                        }
                    }
                }
            }

            public static bool allowDispatch() {
                var haveMessage = false;
                queueMutex.WaitOne();
                if (msgQueue.Count > 0) {
                    haveMessage = true;
                }
                queueMutex.ReleaseMutex();
                return haveMessage;
            }

            public static void sendMessage(System.Action action) {

                if (Thread.CurrentThread == mainThread) {
                    action();
                    return;
                }

                queueMutex.WaitOne();
                msgQueue.Add(action);
                queueMutex.ReleaseMutex();
            }
        }

        internal class MainThreadDispatchHelper : MonoBehaviour {

            private Coroutine coroutine;

            void Awake() {
                if (coroutine != null) {
                    StopCoroutine(coroutine);
                }

                coroutine = StartCoroutine(ThreadDispatch());
            }

            System.Collections.IEnumerator ThreadDispatch() {
                while (true) {
                    yield return new WaitUntil(MainThreadDispatcher.allowDispatch);
                    MainThreadDispatcher.dispatchMessage();
                }
            }

            void OnDestroy() {

                if (coroutine != null) {
                    StopCoroutine(coroutine);
                }
            }
        }

    }
}
