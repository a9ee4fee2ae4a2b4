// Stand-in for the VCL's form streaming (TReader / InitInheritedComponent of Delphi for .NET): reads a
// form's or frame's text layout (.dfm) from the resources of the class's assembly, creates the controls
// into the form's fields and binds their events to the form's methods by handler name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Borland.Vcl
{
	/// <summary>
	/// The layout of class TX is the manifest resource "Namespace.TX.dfm" or "TX.dfm" in TX's assembly
	/// (the main library embeds each part's *.dfm files under their file name). Layouts of the base
	/// classes are read first, so an "inherited" layout adds to its ancestor's. A class without a layout
	/// gets no controls.
	/// </summary>
	public static partial class DfmReader
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static void Load(Component Root)
		{
			var layouts = new List<string>();
			for (var t = Root.GetType(); t != null && t.Assembly != typeof(DfmReader).Assembly; t = t.BaseType)
			{
				var text = Find(t);
				if (text != null) layouts.Insert(0, text);
			}
			if (layouts.Count == 0) return;
			var created = new List<Component>();
			var fixups = new List<Action>();
			TComponentHelper.D(Root).State |= TComponentState.csLoading;
			foreach (var text in layouts)
			{
				var p = new Parser(text);
				var node = p.ReadObject();
				if (node.Name != "") TComponentHelper.SetName(Root, node.Name);
				Apply(Root, Root, node, null, created, fixups);
			}
			foreach (var f in fixups) f();
			foreach (var c in created.Prepend(Root))
			{
				if (c is TControl ctl) ctl.Loaded(); else TComponentHelper.Loaded(c);
			}
			(Root as TCustomForm)?.AfterLoad();
		}

		static string Find(Type T)
		{
			foreach (var name in new[] { T.FullName + ".dfm", T.Name + ".dfm" })
			{
				using (var s = T.Assembly.GetManifestResourceStream(name))
					if (s != null) using (var r = new StreamReader(s, Encoding.UTF8, true)) return r.ReadToEnd();
			}
			return null;
		}

		class Node
		{
			public string Kind, Name, ClassName;
			public readonly List<KeyValuePair<string, object>> Props = new List<KeyValuePair<string, object>>();
			public readonly List<Node> Children = new List<Node>();
		}

		class Ident { public string Name; public Ident(string N) { Name = N; } }

		static void Apply(Component Root, Component Target, Node N, Component Parent, List<Component> Created, List<Action> Fixups)
		{
			foreach (var p in N.Props) SetProperty(Root, Target, p.Key, p.Value, Fixups);
			foreach (var child in N.Children)
			{
				var c = child.Kind == "inherited" ? TComponentHelper.FindComponent(Root, child.Name) : null;
				if (c == null)
				{
					c = Create(Root, child);
					TComponentHelper.SetName(c, child.Name);
					Created.Add(c);
					var field = FieldOf(Root.GetType(), child.Name);
					if (field != null && field.FieldType.IsInstanceOfType(c)) field.SetValue(Root, c);
					if (c is TControl ctl && Target is TWinControl w) ctl.Parent = w;
				}
				Apply(Root, c, child, Target, Created, Fixups);
			}
		}

		static FieldInfo FieldOf(Type T, string Name)
		{
			for (; T != null; T = T.BaseType)
			{
				var f = T.GetField(Name, All | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase);
				if (f != null) return f;
			}
			return null;
		}

		/// <summary>The component class: the form field's type when it fits the class name, else the class found by name.</summary>
		static Component Create(Component Root, Node N)
		{
			var ft = FieldOf(Root.GetType(), N.Name)?.FieldType;
			Type t = ft != null && ft.Name.Equals(N.ClassName, StringComparison.OrdinalIgnoreCase) && !ft.IsAbstract ? ft : FindType(N.ClassName, ft);
			if (t == null) throw new InvalidOperationException("Class " + N.ClassName + " not found (" + N.Name + ")");
			return (Component)Activator.CreateInstance(t, Root);
		}

		static Type FindType(string ClassName, Type Wanted)
		{
			Type found = null;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				foreach (var t in types)
					if (t.Name.Equals(ClassName, StringComparison.OrdinalIgnoreCase) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
						&& (Wanted == null || Wanted.IsAssignableFrom(t)))
					{
						if (t.Namespace == "Borland.Vcl") return t;
						found = found ?? t;
					}
			}
			return found;
		}

		static void SetProperty(Component Root, object Target, string Path, object Value, List<Action> Fixups)
		{
			var parts = Path.Split('.');
			for (int i = 0; i < parts.Length - 1 && Target != null; i++)
			{
				var pi = Prop(Target.GetType(), parts[i]);
				Target = pi != null ? pi.GetValue(Target) : Target.GetType().GetField(parts[i], All | BindingFlags.IgnoreCase)?.GetValue(Target);
			}
			if (Target == null) return;
			var name = parts[parts.Length - 1];
			if (Target is TStrings list && (name == "Strings" || name == "Text") && Value is List<object> items)
			{
				list.Clear();
				foreach (var s in items) list.Add(Convert.ToString(s, CultureInfo.InvariantCulture));
				return;
			}
			var prop = Prop(Target.GetType(), name);
			var field = prop == null ? Target.GetType().GetField(name, All | BindingFlags.IgnoreCase) : null;
			var type = prop?.PropertyType ?? field?.FieldType;
			Action<object> set = v => { if (prop != null) prop.SetValue(Target, v); else field.SetValue(Target, v); };
			if (type == null)
			{
				// An event declared as a C# event with add/set_ methods.
				var ev = Target.GetType().GetEvent(name, All | BindingFlags.IgnoreCase);
				if (ev != null && Value is Ident h) ev.AddEventHandler(Target, Handler(Root, ev.EventHandlerType, h.Name));
				return;
			}
			if (typeof(Delegate).IsAssignableFrom(type))
			{
				if (Value is Ident h) set(Handler(Root, type, h.Name));
			}
			else if (Value is Ident r && !type.IsEnum && type != typeof(bool) && !type.IsValueType)
				Fixups.Add(() => set(TComponentHelper.FindComponent(Root, r.Name)));
			else if (prop == null || prop.CanWrite || field != null)
				set(ConvertValue(Value, type));
		}

		static PropertyInfo Prop(Type T, string Name)
		{
			for (; T != null; T = T.BaseType)
			{
				var p = T.GetProperty(Name, All | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase);
				if (p != null && p.GetIndexParameters().Length == 0) return p;
			}
			return null;
		}

		static Delegate Handler(Component Root, Type DelegateType, string Name)
		{
			var m = Root.GetType().GetMethod(Name, All | BindingFlags.IgnoreCase)
				?? throw new InvalidOperationException("Handler " + Name + " not found in " + Root.GetType().Name);
			return Delegate.CreateDelegate(DelegateType, Root, m);
		}

		static object ConvertValue(object V, Type T)
		{
			if (T == typeof(object)) return V is Ident i0 ? i0.Name : V;
			if (T.IsEnum)
			{
				if (V is List<string> set) return Enum.ToObject(T, set.Aggregate(0L, (a, s) => a | Convert.ToInt64(Enum.Parse(T, s, true))));
				if (V is Ident e) return Enum.Parse(T, e.Name, true);
				return Enum.ToObject(T, Convert.ToInt64(V, CultureInfo.InvariantCulture));
			}
			if (T == typeof(bool)) return V is Ident b ? bool.Parse(b.Name) : Convert.ToBoolean(V, CultureInfo.InvariantCulture);
			if (V is Ident id) throw new InvalidOperationException("Cannot set " + T.Name + " to " + id.Name);
			return Convert.ChangeType(V, T, CultureInfo.InvariantCulture);
		}

		/// <summary>Parser of the Delphi text form format.</summary>
		class Parser
		{
			readonly string S; int P;
			public Parser(string Text) { S = Text; }

			void Skip() { while (P < S.Length && char.IsWhiteSpace(S[P])) P++; }
			char Peek() { Skip(); return P < S.Length ? S[P] : '\0'; }
			void Expect(char C) { if (Peek() != C) throw new FormatException("'" + C + "' expected at " + P); P++; }

			string Word()
			{
				Skip();
				int s = P;
				while (P < S.Length && (char.IsLetterOrDigit(S[P]) || S[P] == '_' || S[P] == '.')) P++;
				if (s == P) throw new FormatException("Name expected at " + P);
				return S.Substring(s, P - s);
			}

			public Node ReadObject()
			{
				var n = new Node { Kind = Word().ToLowerInvariant() };
				n.Name = Word();
				if (Peek() == ':') { P++; n.ClassName = Word(); } else { n.ClassName = n.Name; n.Name = ""; }
				if (Peek() == '[') { while (S[P] != ']') P++; P++; }
				while (true)
				{
					int save = P;
					var w = Word();
					var lw = w.ToLowerInvariant();
					if (lw == "end") return n;
					if (lw == "object" || lw == "inherited" || lw == "inline") { P = save; n.Children.Add(ReadObject()); continue; }
					Expect('=');
					n.Props.Add(new KeyValuePair<string, object>(w, Value()));
				}
			}

			object Value()
			{
				char c = Peek();
				if (c == '\'' || c == '#') return Str();
				if (c == '[')
				{
					P++; var l = new List<string>();
					while (Peek() != ']') { l.Add(Word()); if (Peek() == ',') P++; }
					P++; return l;
				}
				if (c == '(')
				{
					P++; var l = new List<object>();
					while (Peek() != ')') l.Add(Value());
					P++; return l;
				}
				// Binary data between braces is skipped here and gives null, so that property is
				// never filled from the layout; the VCL reader decodes such data into the
				// property, for example a picture.
				if (c == '{') { int e = S.IndexOf('}', P); P = e + 1; return null; }
				if (c == '<')
				{
					// Collections: items are skipped.
					int depth = 0;
					// The VCL reader makes one item for each entry and sets that item's
					// properties, but this stub makes none, so a collection keeps only what its
					// constructor gave it.
					do { if (S[P] == '<') depth++; else if (S[P] == '>') depth--; P++; } while (depth > 0);
					return null;
				}
				if (c == '-' || c == '+' || char.IsDigit(c))
				{
					int s = P; P++;
					while (P < S.Length && (char.IsLetterOrDigit(S[P]) || S[P] == '.' || ((S[P] == '-' || S[P] == '+') && (S[P - 1] == 'e' || S[P - 1] == 'E')))) P++;
					var t = S.Substring(s, P - s);
					if (int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) return i;
					if (long.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out var lg)) return lg;
					return double.Parse(t, CultureInfo.InvariantCulture);
				}
				return new Ident(Word());
			}

			/// <summary>A string: quoted parts and #n characters, joined when they follow at once or by '+' (the items of a list stand apart).</summary>
			string Str()
			{
				var b = new StringBuilder();
				while (true)
				{
					char c = Peek();
					if (c == '\'')
					{
						P++;
						while (true)
						{
							if (S[P] == '\'') { if (P + 1 < S.Length && S[P + 1] == '\'') { b.Append('\''); P += 2; continue; } P++; break; }
							b.Append(S[P++]);
						}
					}
					else if (c == '#')
					{
						P++; int s = P;
						while (P < S.Length && char.IsDigit(S[P])) P++;
						b.Append((char)int.Parse(S.Substring(s, P - s), CultureInfo.InvariantCulture));
					}
					if (P < S.Length && (S[P] == '\'' || S[P] == '#')) continue;
					if (Peek() == '+') { P++; continue; }
					return b.ToString();
				}
			}
		}
	}
}
