// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.HighLevel.GameEngine2D. The scene graph
// and the scheduler are real; nothing is drawn and particles are not simulated.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Node : IDisposable
	{
		public Vector2 Position;
		public bool Visible = true;
		public Node Parent;
		public List<Node> Children = new List<Node>();
		List<Action<float>> Scheduled = new List<Action<float>>();

		public void AddChild(Node child)
		{
			if (child.Parent != null) child.Parent.Children.Remove(child);
			child.Parent = this;
			Children.Add(child);
		}

		// With cleanup, the child and everything under it lose their scheduled functions.
		public void RemoveChild(Node child, bool do_cleanup)
		{
			if (child == null || !Children.Remove(child)) return;
			child.Parent = null;
			if (do_cleanup) child.Cleanup();
		}

		public void RemoveAllChildren(bool do_cleanup)
		{
			foreach (Node child in Children.ToArray()) RemoveChild(child, do_cleanup);
		}

		void Cleanup()
		{
			Scheduled.Clear();
			foreach (Node child in Children) child.Cleanup();
		}

		/// <summary>
		/// The priority is ignored in this stub, so functions run in the order they were added,
		/// whereas the engine's scheduler orders them by priority.
		/// </summary>
		public void Schedule(Action<float> function, int priority = 0) { Scheduled.Add(function); }

		// Runs this node's scheduled functions, then its children's.
		internal void Tick(float dt)
		{
			foreach (Action<float> function in Scheduled.ToArray()) function(dt);
			foreach (Node child in Children.ToArray())
				if (child.Parent == this) child.Tick(dt);
		}

		protected Vector2 WorldPosition
		{
			get { return Parent == null ? Position : Parent.WorldPosition + Position; }
		}

		/// <summary>
		/// Returns translation only, since this stub's nodes have no rotation or scale; the
		/// engine's world transform also carries each node's rotation and scale.
		/// </summary>
		public Matrix3 GetWorldTransform() { return Matrix3.Translation(WorldPosition); }

		public virtual void Dispose() { }
	}

	public class SpriteBase : Node
	{
		public TextureInfo TextureInfo;
		public TRS Quad = new TRS { R = new Vector2(1, 0), S = new Vector2(1, 1) };
		public Vector4 Color = Colors.White;

		// Puts the quad's centre on the node's position.
		public void CenterSprite()
		{
			Vector2 up = new Vector2(-Quad.R.Y, Quad.R.X);
			Quad.T = -(Quad.R * (Quad.S.X / 2) + up * (Quad.S.Y / 2));
		}

		Bounds2 QuadBounds(Vector2 origin)
		{
			Vector2 up = new Vector2(-Quad.R.Y, Quad.R.X);
			Vector2[] corners = { Quad.T, Quad.T + Quad.R * Quad.S.X, Quad.T + up * Quad.S.Y, Quad.T + Quad.R * Quad.S.X + up * Quad.S.Y };
			Bounds2 b = new Bounds2(origin + corners[0], origin + corners[0]);
			foreach (Vector2 c in corners)
			{
				b.Min = new Vector2(System.Math.Min(b.Min.X, origin.X + c.X), System.Math.Min(b.Min.Y, origin.Y + c.Y));
				b.Max = new Vector2(System.Math.Max(b.Max.X, origin.X + c.X), System.Math.Max(b.Max.Y, origin.Y + c.Y));
			}
			return b;
		}

		public void GetContentWorldBounds(ref Bounds2 bounds) { bounds = QuadBounds(WorldPosition); }

		public bool IsWorldPointInsideContentLocalBounds(Vector2 world_point)
		{
			Bounds2 b = QuadBounds(new Vector2(0, 0));
			Vector2 p = world_point - WorldPosition;
			return p.X >= b.Min.X && p.X <= b.Max.X && p.Y >= b.Min.Y && p.Y <= b.Max.Y;
		}
	}

	public class SpriteUV : SpriteBase
	{
		public SpriteUV() { }
		public SpriteUV(TextureInfo texture_info) { TextureInfo = texture_info; }
	}

	public class SpriteTile : SpriteBase
	{
		/// <summary>
		/// The index is ignored in this stub, so no tile is chosen; the engine's SpriteTile shows
		/// that tile of the texture's grid.
		/// </summary>
		public SpriteTile(TextureInfo texture_info, Vector2i index) { TextureInfo = texture_info; }
	}

	public class SpriteList : Node
	{
		public Vector4 Color = Colors.White;
		/// <summary>
		/// The texture is ignored in this stub; in the engine a SpriteList draws all its child
		/// sprites in one batch with that texture.
		/// </summary>
		public SpriteList(TextureInfo texture_info) { }
	}

	public interface ICamera
	{
		void Push();
		void Pop();
	}

	// An orthographic camera: Center is the world point at the middle of the screen, and the
	// screen spans Center plus or minus HalfSize.
	public class Camera2D : ICamera
	{
		GraphicsContextAlpha GL;
		public Vector2 Center;
		Vector2 HalfSize = new Vector2(1, 1);

		public Camera2D(GraphicsContextAlpha gl, DrawHelpers draw_helpers) { GL = gl; }

		// One world unit a pixel, (0, 0) at the bottom left of the screen.
		public void SetViewFromViewport()
		{
			Bounds2 viewport = GL.GetViewportf();
			HalfSize = (viewport.Max - viewport.Min) / 2;
			Center = viewport.Min + HalfSize;
		}

		public Vector2 Y() { return new Vector2(0, HalfSize.Y); }

		public Bounds2 CalcBounds() { return new Bounds2(Center - HalfSize, Center + HalfSize); }

		// -1..1 across the screen to world coordinates.
		public Vector2 NormalizedToWorld(Vector2 p) { return Center + new Vector2(p.X * HalfSize.X, p.Y * HalfSize.Y); }

		public Matrix4 GetTransform()
		{
			Matrix4 m = Matrix4.Identity;
			m.RowW = new Vector4(Center.X, Center.Y, 0, 1);
			return m;
		}

		public void Push()
		{
			GL.ProjectionMatrix.Push();
			GL.ProjectionMatrix.Set(new Matrix4(new Vector4(1 / HalfSize.X, 0, 0, 0), new Vector4(0, 1 / HalfSize.Y, 0, 0), new Vector4(0, 0, -1, 0), new Vector4(0, 0, 0, 1)));
			GL.ViewMatrix.Push();
			GL.ViewMatrix.Set(GetTransform().InverseOrthonormal());
			GL.ModelMatrix.Push();
		}

		public void Pop()
		{
			GL.ModelMatrix.Pop();
			GL.ViewMatrix.Pop();
			GL.ProjectionMatrix.Pop();
		}
	}

	public class Scene : Node
	{
		public Camera2D Camera2D = new Camera2D(Director.Instance.GL, Director.Instance.DrawHelpers);
		public ICamera Camera { get { return Camera2D; } }
	}

	public class Director
	{
		public static Director Instance;
		public GraphicsContextAlpha GL;
		public DrawHelpers DrawHelpers;
		public Scene CurrentScene;

		public static void Initialize(GraphicsContext context)
		{
			Instance = new Director();
			Instance.GL = new GraphicsContextAlpha(context);
			Instance.DrawHelpers = new DrawHelpers(Instance.GL);
		}

		public void RunWithScene(Scene scene) { CurrentScene = scene; }

		// One frame of the scheduler: every function scheduled on a node of the running scene.
		public void Update() { CurrentScene.Tick(1.0f / 60.0f); }

		public void Render()
		{
			CurrentScene.Camera.Push();
			CurrentScene.Camera.Pop();
		}

		public void PostSwap() { }
	}

	public class EmitterParams
	{
		public Vector2 Velocity, VelocityVar, PositionVar;
		public float AngularMomentun, AngularVelocity, LifeSpan, WaitTime;
		public Vector4 ColorStart, ColorStartVar, ColorEnd, ColorEndVar;
		public float ScaleStart, ScaleStartRelVar, ScaleEnd, ScaleEndRelVar;
		public Matrix3 Transform, TransformForVelocityEstimate;
	}

	public class SimulationParams
	{
		public float Fade, BrownianScale;
	}

	public class ParticleSystem : IDisposable
	{
		public TextureInfo TextureInfo;
		public EmitterParams Emit = new EmitterParams();
		public SimulationParams Simulation = new SimulationParams();
		public Matrix3 RenderTransform;

		public ParticleSystem(int max_particles) { }
		public void Dispose() { }
	}

	public class Particles : Node
	{
		public ParticleSystem ParticleSystem;
		public Particles(int max_particles) { ParticleSystem = new ParticleSystem(max_particles); }
	}
}
