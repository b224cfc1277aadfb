// Stand-in for the Unity engine (UnityEngine) core: objects, components, messages, coroutines and the host's frame loop (Domacin); not Unity's code, written from the scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool unisten;
        string ime = "";
        public virtual string name { get => ime; set => ime = value; }

        static bool Nema(Object o) => (object)o == null || o.unisten;
        public static bool operator ==(Object a, Object b) => Nema(a) || Nema(b) ? Nema(a) && Nema(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Nema(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && unisten;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object o) => Destroy(o, 0f);
        public static void Destroy(Object o, float t) { if (!Nema(o)) Domacin.unistenja.Add((o, Domacin.vreme + t)); }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object alive when a new scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }
        public static T Instantiate<T>(T original) where T : Object => (T)Domacin.Kloniraj(original);
        internal Object Kopija() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> komponente = new List<Component>();
        internal bool aktivan = true;
        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.go = this;
            komponente.Add(transform);
            Domacin.objekti.Add(this);
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeSelf => aktivan;
        public bool activeInHierarchy => !unisten && aktivan && (transform.roditelj == null || transform.roditelj.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (unisten || aktivan == value) return;
            bool pre = activeInHierarchy;
            aktivan = value;
            if (pre == activeInHierarchy) return;
            if (value) Domacin.Aktiviraj(this); else Domacin.Deaktiviraj(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in komponente) if (!c.unisten && c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            komponente.Add(c);
            if (c is Behaviour b && activeInHierarchy) b.Probudi();
            return c;
        }

        public void SendMessage(string methodName) => Posalji(methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Posalji(methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Posalji(methodName, value, true, options);
        public void SendMessage(string methodName, SendMessageOptions options) => Posalji(methodName, null, false, options);

        /// <summary>
        /// Messages reach components whose game object is inactive as well, since only destroyed
        /// components are skipped, unlike Unity, which sends no messages to inactive objects.
        /// </summary>
        void Posalji(string ime, object vrednost, bool saVrednoscu, SendMessageOptions opcije)
        {
            bool primljeno = false;
            foreach (var c in komponente.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.unisten) continue;
                var metode = Domacin.Metode(mb.GetType(), ime);
                var m = saVrednoscu
                    ? metode.FirstOrDefault(x => x.GetParameters().Length == 1) ?? metode.FirstOrDefault(x => x.GetParameters().Length == 0)
                    : metode.FirstOrDefault(x => x.GetParameters().Length == 0) ?? metode.FirstOrDefault(x => x.GetParameters().Length == 1);
                if (m == null) continue;
                primljeno = true;
                var p = m.GetParameters();
                Domacin.Pozovi(mb, m, p.Length == 0 ? null : new[] { Domacin.Pretvori(vrednost, p[0].ParameterType) });
            }
            if (!primljeno && opcije == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + ime + " has no receiver!");
        }

        /// <summary>
        /// Matches the whole name only, so a path made of a parent name, a slash and a child name
        /// finds nothing, unlike Unity, which follows such paths through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            Domacin.objekti.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool ukljucenaKomponenta = true;
        internal bool budan, ukljucen, pokrenut;
        public bool enabled
        {
            get => ukljucenaKomponenta;
            set
            {
                if (ukljucenaKomponenta == value) return;
                ukljucenaKomponenta = value;
                if (!budan || unisten || !gameObject.activeInHierarchy) return;
                if (value) Probudi(); else Ugasi();
            }
        }

        internal void Probudi()
        {
            if (!budan) { budan = true; Domacin.Poruka(this, "Awake"); }
            if (enabled && !ukljucen && !unisten && gameObject.activeInHierarchy)
            {
                ukljucen = true;
                Ukljucen();
                Domacin.Poruka(this, "OnEnable");
            }
        }
        internal void Ugasi()
        {
            if (!ukljucen) return;
            ukljucen = false;
            Domacin.Poruka(this, "OnDisable");
        }
        internal virtual void Ukljucen() { }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Domacin.PokreniKorutinu(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Domacin.Metode(GetType(), methodName).FirstOrDefault(x => typeof(IEnumerator).IsAssignableFrom(x.ReturnType));
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            if (!gameObject.activeInHierarchy) return Domacin.PokreniKorutinu(this, null, methodName);
            var p = m.GetParameters();
            var r = (IEnumerator)m.Invoke(this, p.Length == 0 ? null : new[] { Domacin.Pretvori(value, p[0].ParameterType) });
            return Domacin.PokreniKorutinu(this, r, methodName);
        }
        public void StopCoroutine(string methodName) => Zaustavi(k => k.ime == methodName);
        public void StopAllCoroutines() => Zaustavi(k => true);
        void Zaustavi(Func<Coroutine, bool> koja)
        {
            foreach (var k in Domacin.korutine) if (k.vlasnik == this && koja(k)) k.gotova = true;
        }

        public void Invoke(string methodName, float time) =>
            Domacin.pozivi.Add((this, methodName, Domacin.vreme + time, Time.frameCount));
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour vlasnik;
        internal string ime;
        internal readonly Stack<IEnumerator> stek = new Stack<IEnumerator>();
        internal object cekanje;
        internal int frejm;
        internal double pocetak;
        internal bool gotova;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float sekunde;
        public WaitForSeconds(float seconds) { sekunde = seconds; }
    }
    /// <summary>
    /// Spremna treats this exactly like WaitForSeconds, measured on the host's simulated clock,
    /// unlike Unity, where this wait counts unscaled real time.
    /// </summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float sekunde;
        public WaitForSecondsRealtime(float time) { sekunde = time; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// No case in Spremna matches this, so it resumes on the next frame like a plain yield, unlike
    /// Unity, which resumes after the next FixedUpdate step.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    /// <summary>
    /// Yielding one resumes on the next frame whatever its state, through the default case in
    /// Spremna, unlike Unity, which waits until the operation is done.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    // Host hooks (own names, see the contract): the frame loop and everything the host sets or reads.
    public static class Domacin
    {
        public static float Korak = 1f / 30f;
        public static Action<string> Ispis = Console.WriteLine;
        public static List<string> AndroidPozivi = new List<string>();

        internal static List<GameObject> objekti = new List<GameObject>();
        internal static List<Coroutine> korutine = new List<Coroutine>();
        internal static List<(MonoBehaviour ko, string metod, double kada, int frejm)> pozivi = new List<(MonoBehaviour, string, double, int)>();
        internal static List<(Object sta, double kada)> unistenja = new List<(Object, double)>();
        internal static List<Action> krajFrejma = new List<Action>();
        internal static double vreme;
        internal static int frejm;
        internal static System.Random slucajni = new System.Random(Seme);
        const int Seme = 20240601;
        const double Eps = 1e-5;

        public static void Resetuj()
        {
            foreach (var o in objekti) { o.unisten = true; foreach (var c in o.komponente) c.unisten = true; }
            objekti = new List<GameObject>();
            korutine = new List<Coroutine>();
            pozivi.Clear(); unistenja.Clear(); krajFrejma.Clear();
            Input.Ocisti();
            Input.mis = Vector3.zero;
            vreme = 0; frejm = 0;
            Screen.width = 1080; Screen.height = 1920;
            AudioListener.volume = 1f;
            RenderTexture.active = null;
            slucajni = new System.Random(Seme);
            AndroidPozivi.Clear();
            PlayerPrefs.Zaboravi();
            WebCamTexture.devices = WebCamTexture.PodrazumevaniUredjaji();
        }

        public static void Pokreni() => Pauza(false);

        public static void Pauza(bool pauzirano)
        {
            foreach (var b in Ponasanja())
                if (b is MonoBehaviour && !b.unisten && b.gameObject.activeInHierarchy)
                    Poruka(b, "OnApplicationPause", pauzirano);
        }

        public static void Dodiri(params Touch[] dodiri)
        {
            Input.dodiri = dodiri ?? new Touch[0];
            if (Input.dodiri.Length > 0) Input.mis = new Vector3(Input.dodiri[0].position.x, Input.dodiri[0].position.y, 0);
        }

        public static void Taster(KeyCode k) => Input.tasteri.Add(k);

        /// <summary>
        /// Sends Start and Update but never FixedUpdate or LateUpdate, unlike Unity's player loop,
        /// which calls those each frame as well.
        /// </summary>
        public static void Frejm()
        {
            foreach (var b in Ponasanja())
                if (b is MonoBehaviour && !b.pokrenut && b.budan && Radi(b)) { b.pokrenut = true; Poruka(b, "Start"); }
            // as Unity: a behaviour enabled during this frame's Updates gets its first Update next frame
            foreach (var b in Ponasanja().Where(b => b is MonoBehaviour && b.pokrenut && Radi(b)).ToList())
                if (Radi(b)) Poruka(b, "Update");
            foreach (var b in Ponasanja())
                if (b is Animator a && Radi(a)) a.Tik(Time.deltaTime);

            foreach (var k in korutine.ToArray())
                if (!k.gotova && Spremna(k)) Nastavi(k);

            foreach (var p in pozivi.ToArray())
            {
                if (frejm <= p.frejm || vreme + Eps < p.kada) continue;
                pozivi.Remove(p);
                if (p.ko.unisten) continue;
                var m = Metode(p.ko.GetType(), p.metod).FirstOrDefault(x => x.GetParameters().Length == 0);
                if (m != null) Pozovi(p.ko, m, null);
            }

            var snimci = krajFrejma.ToArray();
            krajFrejma.Clear();
            foreach (var s in snimci) s();
            foreach (var k in korutine.ToArray())
                if (!k.gotova && k.cekanje is WaitForEndOfFrame && k.frejm <= frejm) Nastavi(k);
            korutine.RemoveAll(k => k.gotova);

            foreach (var u in unistenja.ToArray())
            {
                if (vreme + Eps < u.kada) continue;
                unistenja.Remove(u);
                if (u.sta is GameObject g) Unisti(g);
                else if (u.sta is Component c) Unisti(c);
                else u.sta.unisten = true;
            }

            Input.Ocisti();
            vreme += Korak;
            frejm++;
        }

        static bool Radi(Behaviour b) => !b.unisten && b.enabled && b.gameObject.activeInHierarchy;

        internal static List<Behaviour> Ponasanja()
        {
            var l = new List<Behaviour>();
            foreach (var o in objekti) foreach (var c in o.komponente) if (c is Behaviour b) l.Add(b);
            return l;
        }

        static List<GameObject> Stablo(GameObject g)
        {
            var l = new List<GameObject> { g };
            for (int i = 0; i < l.Count; i++) foreach (var d in l[i].transform.deca) l.Add(d.gameObject);
            return l;
        }

        internal static void Aktiviraj(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.komponente.ToArray())
                if (c is Behaviour b && !b.unisten && g.activeInHierarchy) b.Probudi();
            foreach (var d in g.transform.deca.ToArray())
                if (d.gameObject.aktivan && g.activeInHierarchy) Aktiviraj(d.gameObject);
        }

        internal static void Deaktiviraj(GameObject g)
        {
            foreach (var c in g.komponente.ToArray())
            {
                if (c is Behaviour b && !b.unisten && !g.activeInHierarchy) b.Ugasi();
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            foreach (var d in g.transform.deca.ToArray())
                if (d.gameObject.aktivan && !g.activeInHierarchy) Deaktiviraj(d.gameObject);
        }

        static void Unisti(GameObject g)
        {
            if (g.unisten) return;
            var stablo = Stablo(g);
            foreach (var o in stablo)
                foreach (var c in o.komponente.ToArray()) if (c is Behaviour b && !b.unisten) b.Ugasi();
            foreach (var o in stablo)
                foreach (var c in o.komponente.ToArray()) if (c is Behaviour b && b.budan && !b.unisten) Poruka(b, "OnDestroy");
            foreach (var o in stablo)
            {
                foreach (var c in o.komponente) { c.unisten = true; if (c is MonoBehaviour mb) mb.StopAllCoroutines(); }
                o.unisten = true;
                objekti.Remove(o);
            }
            g.transform.roditelj?.deca.Remove(g.transform);
        }

        static void Unisti(Component c)
        {
            // Destroying a Transform is silently ignored here, whereas Unity logs an error.
            if (c.unisten || c is Transform) return;
            if (c is Behaviour b)
            {
                b.Ugasi();
                if (b.budan) Poruka(b, "OnDestroy");
            }
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            c.unisten = true;
            c.gameObject.komponente.Remove(c);
        }

        internal static Object Kloniraj(Object original)
        {
            if (original is GameObject g) return KlonirajObjekat(g);
            if (original is Component c)
            {
                var klon = KlonirajObjekat(c.gameObject);
                return klon.komponente[c.gameObject.komponente.IndexOf(c)];
            }
            var k = original.Kopija();
            k.name = original.name + "(Clone)";
            return k;
        }

        static GameObject KlonirajObjekat(GameObject g)
        {
            var mapa = new Dictionary<Object, Object>();
            var klon = Kopiraj(g, null, mapa);
            klon.name = g.name + "(Clone)";
            klon.transform.localPosition = g.transform.position;
            klon.transform.localRotation = g.transform.rotation;
            foreach (var par in mapa)
            {
                if (!(par.Value is Component k) || k is Transform) continue;
                for (var t = k.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(k) is Object v && mapa.TryGetValue(v, out var nova))
                            f.SetValue(k, nova);
            }
            klon.aktivan = false;
            klon.SetActive(g.aktivan);
            return klon;
        }

        static GameObject Kopiraj(GameObject o, Transform roditelj, Dictionary<Object, Object> mapa)
        {
            var n = new GameObject(o.name, o.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            n.aktivan = false;
            n.tag = o.tag; n.layer = o.layer;
            n.transform.KopirajIz(o.transform);
            mapa[o] = n; mapa[o.transform] = n.transform;
            foreach (var c in o.komponente)
            {
                if (c is Transform || c.unisten) continue;
                var k = (Component)c.Kopija();
                k.go = n;
                if (k is Behaviour b) b.budan = b.ukljucen = b.pokrenut = false;
                n.komponente.Add(k);
                mapa[c] = k;
            }
            if (roditelj != null) { n.transform.roditelj = roditelj; roditelj.deca.Add(n.transform); }
            foreach (var d in o.transform.deca.ToArray()) Kopiraj(d.gameObject, n.transform, mapa);
            n.aktivan = o.aktivan;
            return n;
        }

        // Messages by reflection, private ones included, cached per type.
        static readonly Dictionary<(Type, string), MethodInfo[]> kes = new Dictionary<(Type, string), MethodInfo[]>();
        internal static MethodInfo[] Metode(Type tip, string ime)
        {
            if (kes.TryGetValue((tip, ime), out var m)) return m;
            var l = new List<MethodInfo>();
            for (var t = tip; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                l.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == ime && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1));
            return kes[(tip, ime)] = l.ToArray();
        }

        internal static void Poruka(Behaviour b, string ime, params object[] args)
        {
            if (!(b is MonoBehaviour mb)) return;
            var m = Metode(mb.GetType(), ime).FirstOrDefault(x => x.GetParameters().Length == args.Length);
            if (m != null) Pozovi(mb, m, args.Length == 0 ? null : args);
        }

        internal static void Pozovi(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                if (m.Invoke(mb, args) is IEnumerator r && mb.gameObject.activeInHierarchy) mb.StartCoroutine(r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        internal static object Pretvori(object v, Type tip)
        {
            if (v == null) return tip.IsValueType ? Activator.CreateInstance(tip) : null;
            if (tip.IsInstanceOfType(v)) return v;
            try { return Convert.ChangeType(v, tip, CultureInfo.InvariantCulture); }
            catch (Exception) { return tip.IsValueType ? Activator.CreateInstance(tip) : null; }
        }

        // Coroutines
        internal static Coroutine PokreniKorutinu(MonoBehaviour mb, IEnumerator r, string ime)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var k = new Coroutine { vlasnik = mb, ime = ime };
            k.stek.Push(r);
            korutine.Add(k);
            Nastavi(k);
            return k;
        }

        static bool Spremna(Coroutine k)
        {
            switch (k.cekanje)
            {
                case WaitForSeconds w: return frejm > k.frejm && vreme + Eps >= k.pocetak + w.sekunde;
                case WaitForSecondsRealtime w: return frejm > k.frejm && vreme + Eps >= k.pocetak + w.sekunde;
                case WaitForEndOfFrame _: return false;
                case Coroutine c: return c.gotova;
                default: return frejm > k.frejm;
            }
        }

        static void Nastavi(Coroutine k)
        {
            while (!k.gotova)
            {
                var e = k.stek.Peek();
                bool dalje;
                try { dalje = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); k.gotova = true; return; }
                if (k.gotova) return;
                if (!dalje)
                {
                    k.stek.Pop();
                    if (k.stek.Count == 0) k.gotova = true;
                    continue;
                }
                if (e.Current is IEnumerator ugnjezdena) { k.stek.Push(ugnjezdena); continue; }
                k.cekanje = e.Current;
                k.frejm = frejm;
                k.pocetak = vreme;
                return;
            }
        }
    }
}
