// Replacement for the PhantomEngine2D library's GUI, which can't be had: the members the game
// calls, written from its callers. Elements are measured by their textures and placed by their
// alignments and margins in the area their parent gives them.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.InputManagers;

namespace PhantomEngine2D.GUI
{
	public enum GuiAlignment
	{
		Near,
		Center,
		Far,
		Stretch,
	}

	public class TextureDrawable
	{
		public Texture2D Texture { get; private set; }

		public TextureDrawable(Texture2D texture)
		{
			Texture = texture;
		}
	}

	/// <summary>
	/// The base of every element. A hidden element takes no room, is not drawn and can't be
	/// clicked.
	/// </summary>
	public abstract class GuiElement
	{
		public bool IsVisible { get; set; } = true;
		public int MarginVert { get; set; }
		public int MarginHoriz { get; set; }
		public GuiAlignment VAlignment { get; set; } = GuiAlignment.Center;
		public GuiAlignment HAlignment { get; set; } = GuiAlignment.Center;
		public Rectangle Bounds { get; protected set; }

		/// <summary>
		/// The element's own size, without its margins.
		/// </summary>
		public abstract Point Measure();

		/// <summary>
		/// Places the element in the area by its alignments and margins.
		/// </summary>
		public virtual void Arrange(Rectangle area)
		{
			Point size = Measure();
			int x = Place(area.X, area.Width, size.X, MarginHoriz, HAlignment, out int width);
			int y = Place(area.Y, area.Height, size.Y, MarginVert, VAlignment, out int height);
			Bounds = new Rectangle(x, y, width, height);
		}

		static int Place(int start, int length, int size, int margin, GuiAlignment alignment, out int placed)
		{
			placed = size;
			switch (alignment)
			{
				case GuiAlignment.Near: return start + margin;
				case GuiAlignment.Far: return start + length - margin - size;
				case GuiAlignment.Stretch: placed = length - 2 * margin; return start + margin;
				default: return start + (length - size) / 2;
			}
		}

		public virtual void Update(GameTime gameTime)
		{
		}

		public abstract void Draw(SpriteBatch spriteBatch);
	}

	/// <summary>
	/// A button sized by its normal texture. It shows the clicked texture while it is held and
	/// raises Click when the press that began on it is let go over it.
	/// </summary>
	public class ContentButton : GuiElement
	{
		public TextureDrawable NormalDrawable { get; set; }
		public TextureDrawable ClickedDrawable { get; set; }
		public event EventHandler Click;

		bool pressed;

		public override Point Measure()
		{
			return new Point(NormalDrawable.Texture.Width, NormalDrawable.Texture.Height);
		}

		public override void Update(GameTime gameTime)
		{
			bool over = Bounds.Contains(InputManager.MousePosition);
			if (InputManager.IsMouseDown)
				pressed = over;
			else if (pressed && !InputManager.IsMousePressed)
			{
				pressed = false;
				if (over && Click != null)
					Click(this, EventArgs.Empty);
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			TextureDrawable drawable = pressed && ClickedDrawable != null ? ClickedDrawable : NormalDrawable;
			spriteBatch.Draw(drawable.Texture, Bounds, Color.White);
		}
	}

	/// <summary>
	/// Holds child elements and updates and draws the visible ones.
	/// </summary>
	public abstract class GuiPanel : GuiElement
	{
		protected readonly List<GuiElement> Elements = new List<GuiElement>();

		public void AddElement(GuiElement element)
		{
			Elements.Add(element);
		}

		protected IEnumerable<GuiElement> Visible()
		{
			return Elements.FindAll(e => e.IsVisible);
		}

		public override void Update(GameTime gameTime)
		{
			foreach (GuiElement element in Visible())
				element.Update(gameTime);
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			foreach (GuiElement element in Visible())
				element.Draw(spriteBatch);
		}
	}

	/// <summary>
	/// Lays its children one under another, each with its vertical margins and placed across the
	/// panel by its own horizontal alignment.
	/// </summary>
	public class StackPanel : GuiPanel
	{
		public override Point Measure()
		{
			Point size = Point.Zero;
			foreach (GuiElement element in Visible())
			{
				Point child = element.Measure();
				size.X = Math.Max(size.X, child.X + 2 * element.MarginHoriz);
				size.Y += child.Y + 2 * element.MarginVert;
			}
			return size;
		}

		public override void Arrange(Rectangle area)
		{
			base.Arrange(area);
			int y = Bounds.Y;
			foreach (GuiElement element in Visible())
			{
				int height = element.Measure().Y + 2 * element.MarginVert;
				element.Arrange(new Rectangle(Bounds.X, y, Bounds.Width, height));
				y += height;
			}
		}
	}

	/// <summary>
	/// Places each child in its own area by the child's alignments and margins.
	/// </summary>
	public class GuiContainer : GuiPanel
	{
		public override Point Measure()
		{
			return Point.Zero;
		}

		public override void Arrange(Rectangle area)
		{
			base.Arrange(area);
			foreach (GuiElement element in Visible())
				element.Arrange(Bounds);
		}
	}

	/// <summary>
	/// Lays the root element out in the screen area and updates and draws it with the GUI's own
	/// sprite batch.
	/// </summary>
	public class GuiManager
	{
		// One batch for every GUI, made on the drawing thread at the first draw.
		static SpriteBatch spriteBatch;
		readonly GraphicsDevice graphicsDevice;
		readonly Rectangle area;

		public GuiElement RootElement { get; set; }

		public GuiManager(GraphicsDevice graphicsDevice, Rectangle area)
		{
			this.graphicsDevice = graphicsDevice;
			this.area = area;
		}

		public void Update(GameTime gameTime)
		{
			RootElement.Arrange(area);
			RootElement.Update(gameTime);
		}

		public void Draw(GameTime gameTime)
		{
			if (spriteBatch == null)
				spriteBatch = new SpriteBatch(graphicsDevice);
			RootElement.Arrange(area);
			spriteBatch.Begin();
			RootElement.Draw(spriteBatch);
			spriteBatch.End();
		}
	}
}
