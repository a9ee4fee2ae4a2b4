/*
 * Holds a key with its arguments; equality needs matching keys and, for each argument, a match in
 * both type and value.
 */
using System;

namespace GalreTia.Gateway.Client
{
	public class MementoDescription : IEquatable<MementoDescription>
	{
		public string Key { get; private set; }
		
		private object[] Arguments { get; set; }
		
		public MementoDescription(string key, params object[] args)
		{
			this.Key=key;
			this.Arguments=args;
		}

		/// <param name="other">The other MementoDescription.</param>
		/// <returns>True of the key and all arguments listed are the same and of the same type, false otherwise.</returns>
		public bool Equals(MementoDescription other)
		{
			// Keys must match case-sensitively, and the two argument arrays must be both null or
			// both non-null; a null other throws here.
			bool result=(string.Compare(Key, other.Key, false)==0 && !(Arguments==null ^ other.Arguments==null));
			if(Arguments!=null)
			{
				// Lengths must agree before indexing, e.g. two arguments against three yields
				// false.
				result=result ? Arguments.Length == other.Arguments.Length : result;
				if(result)
				{
					for (int i = 0; result && i < Arguments.Length; i++) {
						object arg1 = Arguments[i];
						object arg2 = other.Arguments[i];
						// A runtime type mismatch fails at once; otherwise Guid equality,
						// case-sensitive string comparison or Equals decides, and the loop stops
						// at the first false.
						result=(arg1.GetType()==arg2.GetType());
						if(result)
						{
							if(arg1.GetType()==typeof(Guid))
							{
								result=((Guid)arg1==(Guid)arg2);
							} else if (arg1.GetType()==typeof(string))
							{
								result=(string.Compare((string)arg1, (string)arg2, false)==0);
							} else 
							{
								result=arg1.Equals(arg2);
							}
						}
					}
				}
			}
			return result;
		}
	}
}
