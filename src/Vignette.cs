/*
 * Draws a full-screen pass that combines a vignette image and a bezel image through its own
 * shader. The constructor loads the shader, both textures and a four-vertex quad once; each Render
 * call binds them and draws the quad with blending off, so covered pixels are overwritten rather
 * than mixed.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Thrustr
{
	public class Vignette
	{
		private VertexBuffer m_vertexBuffer;
        private ShaderProgram m_shader;
        Texture2D m_vignetteTexture;
		Texture2D m_bezelTexture;
		
		public Vignette()
		{
			m_shader = new ShaderProgram("/Application/shaders/Vignette.cgx");
	        m_shader.SetUniformBinding(0, "u_SpriteColor");
	        m_shader.SetUniformBinding(1, "u_ClearColor");
	        m_shader.SetAttributeBinding(0, "a_Position");
			
			m_vignetteTexture = new Texture2D("/Application/Data/HudAssets/background_vignette_854x480.png", false);
			m_bezelTexture = new Texture2D( "/Application/Data/HudAssets/bezel.png", false );
			m_bezelTexture.SetFilter( TextureFilterMode.Nearest );
			
			// Create Vertex Buffer Object
            m_vertexBuffer = new VertexBuffer(4, VertexFormat.Float2);
			
			// Set buffer data
			float[] vertices = { -1.0f, -1.0f, 1.0f, -1.0f, -1.0f, 1.0f, 1.0f, 1.0f};
            // The corners span clip space from -1 to 1 as bottom-left, bottom-right, top-left,
            // top-right, which a triangle strip turns into two triangles covering the screen.
            m_vertexBuffer.SetVertices(vertices);			
		}
		
		/// <summary>
		/// Blending is switched off and not restored, so later draws inherit that state;
		/// AppMain.Vign.sprite must exist before this runs, as its colour feeds uniform 0.
		/// </summary>
		public void  Render(Sce.PlayStation.HighLevel.GameEngine2D.Base.GraphicsContextAlpha gl, ref Vector4 clearColor)
		{
			GraphicsContext graphics = gl.Context;
			
			graphics.Disable(EnableMode.Blend);
			m_shader.SetUniformValue( 0, ref AppMain.Vign.sprite.Color );
			m_shader.SetUniformValue( 1, ref clearColor );
            graphics.SetTexture( 0, m_vignetteTexture );
            graphics.SetTexture( 1, m_bezelTexture );
            graphics.SetShaderProgram( m_shader );
			graphics.SetVertexBuffer( 0, m_vertexBuffer );
            graphics.DrawArrays( DrawMode.TriangleStrip, 0, 4 );
		}
	}
}
