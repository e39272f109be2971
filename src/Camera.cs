using System;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;
using Math = Sce.PlayStation.HighLevel.GameEngine2D.Base.Math;

namespace Thrustr
{
	public partial class Camera : ICamera
	{
		private GraphicsContextAlpha GL;
		private DrawHelpers m_draw_helpers;
		private int m_push_depth;

		public Vector3 Eye;
		public Vector3 Center;
		public Vector3 Up;
		public Frustum Frustum;
		// Transform is the modelview.
		public Matrix4 Transform;
		public Matrix4 TouchPlaneMatrix = Matrix4.Identity;

		private Bounds2 m_last_2d_bounds;

		public Camera( GraphicsContextAlpha gl, DrawHelpers draw_helpers )
		{
			GL = gl;
			m_draw_helpers = draw_helpers;
			m_push_depth = 0;
			Frustum = new Frustum();
			Transform = Matrix4.Identity;
		}

		public void SetFromCamera2D( Camera2D cam2d )
		{
			Vector2 vy = cam2d.Y();
			// In perspective mode, we need to make the up part equal
			// to the 2D up vector passed in.  We can easily adjust the
			// eyepoint to do so, which in turn adjusts the screen size.
			float dist_to_center = vy.Length() / FMath.Tan(0.5f*Frustum.FovY);
			// The eye sits on +Z above the 2D centre, so it looks straight down onto the z = 0
			// plane.
			Eye = cam2d.Center.Xy0 + dist_to_center*Math._001;
			Center = cam2d.Center.Xy0;
			Up = vy.Xy0.Normalize();
			// These bounds are kept for later use and are not used to build the transform.
			m_last_2d_bounds = cam2d.CalcBounds();			// Screen space.
			Transform = Math.LookAt( Eye, Center, Up );
		}

		public void SetAspectFromViewport()
		{
			Frustum.Aspect = GL.GetViewportf().Aspect;
		}

		public Matrix4 GetTransform()
		{
			return Transform;
		}

		public Vector2 GetPosition()
		{
			// The translation is taken from RowZ, the same row that the position setters below
			// write.
			return new Vector2() { X = Transform.RowZ.X, Y = Transform.RowZ.Y };
		}

		public void SetUnitPosition( Vector2 p )
		{
			// Note: In case of a perspective view the coords passed in are in screen space (x,y ~ -1...1)
			Vector4 new_pos = new Vector4( p.X, -p.Y, Transform.RowZ.Z, Transform.RowZ.W );
			// Only X and Y are replaced. Z and W keep the current depth and homogeneous part.
			Transform.RowZ = new_pos;
		}

		// Assumes x in [0,SCREEN_WIDTH], y in [0,SCREEN_HEIGHT].
		public void SetPosition( Vector2 p )
		{
			// This maps screen pixels to roughly ±0.875 around the centre, with Y flipped. Both
			// axes use the width scale, so a pixel has the same size either way. The screen centre
			// gives (0, 0).
			Vector4 new_pos = new Vector4( ( p.X - Defs.SCREEN_WIDTH/2 ) * ( 1.75f / Defs.SCREEN_WIDTH ), -( p.Y - Defs.SCREEN_HEIGHT/2 ) * ( 1.75f / Defs.SCREEN_WIDTH ), Transform.RowZ.Z, Transform.RowZ.W );
			Transform.RowZ = new_pos;
		}

		public void AddPosition( Vector2 p )
		{
			Transform.RowZ += new Vector4( p.X, p.Y, 0.0f, 0.0f );
		}
		public void AddPosition( Vector3 p )
		{
			Transform.RowZ += new Vector4( p.X, p.Y, p.Z, 0.0f );
		}

		/// <summary>
		/// Every Push must be matched by one Pop, which restores all three matrix stacks in reverse
		/// order.
		/// </summary>
		public void Push()
		{
			++m_push_depth;
			SetAspectFromViewport();
			GL.ProjectionMatrix.Push();
			GL.ProjectionMatrix.Set( Frustum.Matrix );
			GL.ViewMatrix.Push();
			// The view matrix is the inverse of the camera transform. InverseOrthonormal is only
			// valid while Transform holds just rotation and translation.
			GL.ViewMatrix.Set1( GetTransform().InverseOrthonormal() );
			GL.ModelMatrix.Push();
		}

		public void Pop()
		{
			Common.Assert( m_push_depth > 0 );
			--m_push_depth;
			GL.ModelMatrix.Pop();
			GL.ViewMatrix.Pop();
			GL.ProjectionMatrix.Pop();
		}

		public void SetViewFromViewport()
		{
			Camera2D cam2d = new Camera2D( GL, m_draw_helpers );
			cam2d.SetViewFromViewport();
			SetFromCamera2D( cam2d );
		}
	}
}
