# Stand-in for the CAD host's model files as the engine's functions read and write them (the host is not
# rebuilt):
#   string, wireframe and DTM files (.str, .dtm, ...): the geometry host stand-in's own text format
#     (stubs/GeometryModel/GeometryFile.cs), one record a line, fields split by tabs: "MINESCHED-GEOMETRY 1",
#     then STRING name / SEGMENT / POINT x y z [descriptions...] and TRIOBJECT name / TRISOLATION name /
#     TRIANGLE x1 y1 z1 x2 y2 z2 x3 y3 z3 records.
#   block models: a CSV text, a header line naming the columns (the block's centre X, Y, Z, its sizes DX, DY, DZ,
#     then one column an attribute), then one line a block.

namespace eval ::MineSchedEngine {}

proc ::MineSchedEngine::GeometryFields { fields } {
    set escaped {}
    foreach field $fields {
        lappend escaped [string map { \\ \\\\ \t \\t \n \\n \r \\r } $field]
    }
    return [join $escaped \t]
}

# The strings of a geometry file: a list of dicts with "name" and "segments" (a list of lists of points,
# each point a list x y z [descriptions...]).
proc ::MineSchedEngine::ReadStrings { path } {
    return [dict get [ReadGeometry $path] strings]
}

# The triobjects of a geometry file, as WriteGeometry takes them: a list of dicts with "name" and
# "triangles" (each triangle a list of nine coordinates), the triangles of all its trisolations together.
proc ::MineSchedEngine::ReadTriobjects { path } {
    return [dict get [ReadGeometry $path] triobjects]
}

# The strings and the triobjects of a geometry file (a dict of the two lists).
proc ::MineSchedEngine::ReadGeometry { path } {
    set strings {}
    set triobjects {}
    set lines [split [ReadFile $path] \n]
    if { [lindex [split [lindex $lines 0] \t] 0] ne "MINESCHED-GEOMETRY" } {
        error "$path is not a geometry file of the host stand-in"
    }
    foreach line [lrange $lines 1 end] {
        set f [split [string trimright $line \r] \t]
        switch -- [lindex $f 0] {
            STRING { lappend strings [dict create name [lindex $f 1] segments {}] }
            SEGMENT {
                set s [lindex $strings end]
                dict lappend s segments {}
                lset strings end $s
            }
            POINT {
                set s [lindex $strings end]
                set segments [dict get $s segments]
                lset segments end [linsert [lindex $segments end] end [lrange $f 1 end]]
                dict set s segments $segments
                lset strings end $s
            }
            TRIOBJECT { lappend triobjects [dict create name [lindex $f 1] triangles {}] }
            TRIANGLE {
                set t [lindex $triobjects end]
                dict lappend t triangles [lrange $f 1 9]
                lset triobjects end $t
            }
        }
    }
    return [dict create strings $strings triobjects $triobjects]
}

# Writes strings (as ReadStrings gives them) and triobjects (a list of dicts with "name" and "triangles",
# each triangle a list of nine coordinates) into a geometry file.
proc ::MineSchedEngine::WriteGeometry { path strings { triobjects {} } } {
    set text "[GeometryFields { MINESCHED-GEOMETRY 1 }]\n"
    foreach s $strings {
        append text "[GeometryFields [list STRING [dict get $s name]]]\n"
        foreach segment [dict get $s segments] {
            append text "SEGMENT\n"
            foreach point $segment {
                append text "[GeometryFields [concat POINT $point]]\n"
            }
        }
    }
    foreach t $triobjects {
        append text "[GeometryFields [list TRIOBJECT [dict get $t name]]]\n"
        append text "[GeometryFields [list TRISOLATION [dict get $t name]]]\n"
        foreach triangle [dict get $t triangles] {
            append text "[GeometryFields [concat TRIANGLE $triangle]]\n"
        }
    }
    WriteFile $path $text
}

# A block model: a dict with "columns" (the header's names) and "rows" (a list of value lists).
proc ::MineSchedEngine::ReadBlockModel { path } {
    set lines [split [ReadFile $path] \n]
    set rows {}
    foreach line [lrange $lines 1 end] {
        if { [string trim $line] ne "" } {
            lappend rows [SplitCsvLine $line]
        }
    }
    return [dict create columns [SplitCsvLine [lindex $lines 0]] rows $rows]
}

proc ::MineSchedEngine::WriteBlockModel { path model } {
    set text "[join [dict get $model columns] ,]\n"
    foreach row [dict get $model rows] {
        append text "[join $row ,]\n"
    }
    WriteFile $path $text
}
