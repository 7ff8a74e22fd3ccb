using System;
using System.Linq;
using System.Windows.Forms;
using tweakereditor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EditorTests : IDisposable
{
	private Form1 Editor = new Form1();

	public EditorTests()
	{
		this.Editor.Show();
		Application.DoEvents();
	}

	public void Dispose()
	{
		this.Editor.Dispose();
	}

	private T Get<T>(string name) where T : Control
	{
		return (T)this.Editor.Controls.Find(name, true)[0];
	}

	[Fact]
	public void OpensWithOneEmptyCvarAndItsImages()
	{
		Assert.Equal(new object[] { "Cvar1 <>" }, this.Get<ListBox>("ListBox1").Items.Cast<object>());
		Assert.NotNull(this.Get<Button>("Button1").Image);
		Assert.NotNull(this.Get<Button>("Button10").Image);
	}
}
