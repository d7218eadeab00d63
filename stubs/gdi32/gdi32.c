/* Stand-in for Windows' Gdi32.dll, which Linux lacks: CreateRoundRectRgn builds the rounded
   rectangle as a libgdiplus region, which Mono's Region.FromHrgn takes as the region handle.
   GDI+ must have started first (any Bitmap or Form does it); zero means the call failed. */
typedef struct GpPath GpPath;
typedef struct GpRegion GpRegion;

int GdipCreatePath(int fillMode, GpPath **path);
int GdipAddPathArcI(GpPath *path, int x, int y, int width, int height, float startAngle, float sweepAngle);
int GdipClosePathFigure(GpPath *path);
int GdipCreateRegionPath(GpPath *path, GpRegion **region);
int GdipDeletePath(GpPath *path);

GpRegion *CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect,
                             int nWidthEllipse, int nHeightEllipse)
{
    GpPath *path;
    GpRegion *region = 0;

    if (GdipCreatePath(0, &path) != 0)
        return 0;
    GdipAddPathArcI(path, nLeftRect, nTopRect, nWidthEllipse, nHeightEllipse, 180, 90);
    GdipAddPathArcI(path, nRightRect - nWidthEllipse, nTopRect, nWidthEllipse, nHeightEllipse, 270, 90);
    GdipAddPathArcI(path, nRightRect - nWidthEllipse, nBottomRect - nHeightEllipse, nWidthEllipse, nHeightEllipse, 0, 90);
    GdipAddPathArcI(path, nLeftRect, nBottomRect - nHeightEllipse, nWidthEllipse, nHeightEllipse, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}
