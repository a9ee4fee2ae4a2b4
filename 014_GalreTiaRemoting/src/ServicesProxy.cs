/*
 * Declares Action delegates with up to three parameters and Func delegates with up to four in this
 * namespace. Code inside the namespace that names Action or Func binds to these before the System
 * types imported by using.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace GalreTia.Remoting
{
	public delegate void Action();
	public delegate void Action<T>(T t);
	public delegate void Action<T, U>(T t, U u);
	public delegate void Action<T, U, V>(T t, U u, V v);


	public delegate TResult Func<TResult>();
	public delegate TResult Func<T, TResult>(T t);
	public delegate TResult Func<T, U, TResult>(T t, U u);
	public delegate TResult Func<T, U, V, TResult>(T t, U u, V v);
	public delegate TResult Func<T, U, V, W, TResult>(T t, U u, V v, W w);

}
