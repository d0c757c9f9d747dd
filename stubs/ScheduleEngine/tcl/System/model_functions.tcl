# Stand-in for the scheduling engine's model functions, whose files the program reads back (the engine
# is not rebuilt). Each works from its script parameters, the Parameters.xml and Parameters.xls that
# preparing the parameters writes into the trash folder (the models' definitions; the material classes,
# qualities and each model's quality attributes of the legacy workbook's ms_blkmdl sheet) and the model
# files, in the host stand-in's formats (geometry.tcl; grid files below):
#   Prepare_Model (sys_main.tcl)   every kind of model: a location's model summed by material class; a
#                                  block, polygon or CSV model with X/Y/Z columns also block by block
#   Prepare Model For Headings     Model/material_summary_<heading>.csv and msi_model_<heading>_1.str:
#                                  each chunk of heading_chunks.csv takes the material class and
#                                  qualities of the model's cell nearest its centre
#   Create Mining Location Bench And Group Material Class Report
#                                  a location's model by bench (its mid-bench elevations and bench
#                                  height), group (one a bench) and material class; fill locations
#                                  get Model/volume_bench_and_group_summary_<location>.csv
#   Create Block Model Attributes Report, Create Material Class Report, Create Partial Percentages
#   Material Class Report, BM_Apply_Material_Class_Values   a block model's attributes, its classes'
#                                  volume, mass and qualities, and its class attribute set by the
#                                  global material assignments
#   Create Grid Model Summary Report  <seam grid folder>/msi_gridmodel_summary.csv
# Grid models: a seam sequence file (a seam a line: code, parent, type, density, pen[, priority]) and
# grid files (<name>.grid) in its seam and quality grid folders, each a CSV text: a header line, then a
# cell a line, its centre X, Y, its sizes DX, DY and the grid's VALUE. A seam <code> has the roof
# <code>RF and floor <code>FL in the seam grid folder and a quality grid <code><attribute> in the
# quality grid folder; its class value is <code>_<type> between roof and floor and <code>_WAST from the
# floor of the seam above (or the base of weathering grid) down to its roof.

namespace eval ::MineSchedEngine {}

# --- The legacy parameters workbook (an Excel 97 compound file), read for one sheet's cells

proc ::MineSchedEngine::Unsigned { data pos { format iu } } {
    binary scan $data @${pos}$format value
    return $value
}

# The bytes of the named stream of a compound file.
proc ::MineSchedEngine::ReadCompoundStream { path name } {
    set f [open $path rb]
    set data [read $f]
    close $f
    if { [string range $data 0 7] ne "\xd0\xcf\x11\xe0\xa1\xb1\x1a\xe1" } {
        error "$path is not an Excel workbook"
    }
    set size [expr { 1 << [Unsigned $data 30 su] }]
    set sector { apply { { data size n } { string range $data [expr { ($n + 1) * $size }] [expr { ($n + 2) * $size - 1 }] } } }
    set fatSectors {}
    for { set i 0 } { $i < 109 } { incr i } {
        lappend fatSectors [Unsigned $data [expr { 76 + 4 * $i }]]
    }
    for { set d [Unsigned $data 68] } { $d < 0xFFFFFFFA } { set d [Unsigned $block [expr { $size - 4 }]] } {
        set block [{*}$sector $data $size $d]
        for { set i 0 } { $i < $size / 4 - 1 } { incr i } {
            lappend fatSectors [Unsigned $block [expr { 4 * $i }]]
        }
    }
    set fat {}
    foreach n [lrange $fatSectors 0 [Unsigned $data 44]-1] {
        binary scan [{*}$sector $data $size $n] iu* entries
        lappend fat {*}$entries
    }
    set chain { apply { { data size fat sector start } {
        set bytes ""
        for { set n $start } { $n < 0xFFFFFFFA } { set n [lindex $fat $n] } {
            append bytes [{*}$sector $data $size $n]
        }
        return $bytes
    } } }
    set directory [{*}$chain $data $size $fat $sector [Unsigned $data 48]]
    for { set e 0 } { $e * 128 < [string length $directory] } { incr e } {
        set entry [string range $directory [expr { $e * 128 }] [expr { $e * 128 + 127 }]]
        set entryName [encoding convertfrom unicode [string range $entry 0 [expr { [Unsigned $entry 64 su] - 3 }]]]
        set start [Unsigned $entry 116]
        set length [Unsigned $entry 120]
        if { $e == 0 } {
            set miniStream [{*}$chain $data $size $fat $sector $start]
        } elseif { $entryName eq $name } {
            if { $length >= [Unsigned $data 56] } {
                return [string range [{*}$chain $data $size $fat $sector $start] 0 $length-1]
            }
            binary scan [{*}$chain $data $size $fat $sector [Unsigned $data 60]] iu* miniFat
            set bytes ""
            for { set n $start } { $n < 0xFFFFFFFA } { set n [lindex $miniFat $n] } {
                append bytes [string range $miniStream [expr { $n * 64 }] [expr { $n * 64 + 63 }]]
            }
            return [string range $bytes 0 $length-1]
        }
    }
    error "$path has no stream $name"
}

# A string of a record from the position in the variable posName: its characters (cch of them, in
# one byte or two as the flags say; a string of the shared table may run on into the next CONTINUE
# record, which starts again with its flags), then its formatting runs and extension.
proc ::MineSchedEngine::BiffString { chunksName indexName posName cch { lengthBytes 2 } } {
    upvar $chunksName chunks $indexName index $posName pos
    set flags [Unsigned [lindex $chunks $index] $pos cu]
    incr pos
    set runs 0
    set extension 0
    if { $flags & 8 } {
        set runs [Unsigned [lindex $chunks $index] $pos su]
        incr pos 2
    }
    if { $flags & 4 } {
        set extension [Unsigned [lindex $chunks $index] $pos]
        incr pos 4
    }
    set text ""
    while { $cch > 0 } {
        set chunk [lindex $chunks $index]
        if { $pos >= [string length $chunk] } {
            incr index
            set chunk [lindex $chunks $index]
            set flags [Unsigned $chunk 0 cu]
            set pos 1
        }
        set width [expr { ($flags & 1) ? 2 : 1 }]
        set n [expr { min($cch, ([string length $chunk] - $pos) / $width) }]
        set bytes [string range $chunk $pos [expr { $pos + $n * $width - 1 }]]
        append text [encoding convertfrom [expr { $width == 2 ? "unicode" : "iso8859-1" }] $bytes]
        incr pos [expr { $n * $width }]
        incr cch -$n
    }
    set skip [expr { 4 * $runs + $extension }]
    while { $skip > 0 } {
        set left [expr { [string length [lindex $chunks $index]] - $pos }]
        if { $skip <= $left } {
            incr pos $skip
            break
        }
        incr skip -$left
        incr index
        set pos 0
    }
    return $text
}

proc ::MineSchedEngine::RkValue { rk } {
    if { $rk & 2 } {
        set value [expr { ($rk >> 2) - (($rk & 0x80000000) ? (1 << 30) : 0) }]
    } else {
        binary scan [binary format iu2 [list 0 [expr { $rk & 0xFFFFFFFC }]]] q value
    }
    return [expr { ($rk & 1) ? $value / 100.0 : $value }]
}

# The cells of a sheet of a workbook: a dict "row,column" (from 0) -> value.
proc ::MineSchedEngine::ReadWorkbookSheet { path sheet } {
    set stream [ReadCompoundStream $path Workbook]
    set records {}
    for { set pos 0 } { $pos + 4 <= [string length $stream] } { incr pos [expr { 4 + $length }] } {
        binary scan $stream @${pos}susu type length
        lappend records $pos $type [string range $stream [expr { $pos + 4 }] [expr { $pos + 3 + $length }]]
    }
    set chunks {}
    set inTable 0
    set start -1
    foreach { pos type body } $records {
        if { $type == 0xFC } {
            set chunks [list [string range $body 8 end]]
            set count [Unsigned $body 4]
            set inTable 1
        } elseif { $type == 0x3C && $inTable } {
            lappend chunks $body
        } else {
            set inTable 0
        }
        if { $type == 0x85 && [BiffSheetName $body] eq $sheet } {
            set start [Unsigned $body 0]
        }
    }
    set strings {}
    set index 0
    set p 0
    for { set i 0 } { [llength $chunks] > 0 && $i < $count } { incr i } {
        if { $p >= [string length [lindex $chunks $index]] } {
            incr index
            set p 0
        }
        set cch [Unsigned [lindex $chunks $index] $p su]
        incr p 2
        lappend strings [BiffString chunks index p $cch]
    }
    if { $start < 0 } {
        error "$path has no sheet $sheet"
    }
    set cells [dict create]
    set inSheet 0
    foreach { pos type body } $records {
        if { $pos == $start } {
            set inSheet 1
        }
        if { !$inSheet } {
            continue
        }
        binary scan $body susu row column
        switch -- $type {
            10 { break }
            253 { dict set cells $row,$column [lindex $strings [Unsigned $body 6]] }
            515 { binary scan $body @6q value; dict set cells $row,$column $value }
            638 { dict set cells $row,$column [RkValue [Unsigned $body 6]] }
            189 {
                for { set p 4 } { $p + 6 <= [string length $body] - 2 } { incr p 6 } {
                    dict set cells $row,$column [RkValue [Unsigned $body [expr { $p + 2 }]]]
                    incr column
                }
            }
            516 {
                set chunks [list $body]
                set index 0
                set p 8
                dict set cells $row,$column [BiffString chunks index p [Unsigned $body 6 su]]
            }
            6 {
                if { [Unsigned $body 12 su] != 0xFFFF } {
                    binary scan $body @6q value
                    dict set cells $row,$column $value
                } elseif { [Unsigned $body 6 cu] == 0 } {
                    set formulaCell $row,$column
                }
            }
            519 {
                set chunks [list $body]
                set index 0
                set p 2
                dict set cells $formulaCell [BiffString chunks index p [Unsigned $body 0 su]]
            }
        }
    }
    return $cells
}

proc ::MineSchedEngine::BiffSheetName { body } {
    set chunks [list $body]
    set index 0
    set p 7
    return [BiffString chunks index p [Unsigned $body 6 cu]]
}

# The material classes and qualities of the legacy parameters workbook's ms_blkmdl sheet: a dict with
# "classes" (a list of dicts code, value (the model's value), grades (yes/no)) and "qualities" (a list
# of dicts code, weight, report, attributes: model name -> the model's attribute).
proc ::MineSchedEngine::ReadModelSetup { parameters } {
    set cells [ReadWorkbookSheet [file join [dict get $parameters TrashFolder] Parameters.xls] ms_blkmdl]
    set cell { apply { { cells row column } { expr { [dict exists $cells $row,$column] ? [string trim [dict get $cells $row,$column]] : "" } } } }
    set models {}
    for { set c 14 } { $c < 104 } { incr c } {
        lappend models [{*}$cell $cells 19 $c]
    }
    set classes {}
    set qualities {}
    for { set r 29 } { [{*}$cell $cells $r 1] ne "" || [{*}$cell $cells $r 7] ne "" } { incr r } {
        if { [{*}$cell $cells $r 1] ne "" } {
            lappend classes [dict create code [{*}$cell $cells $r 1] value [{*}$cell $cells $r 2] grades [{*}$cell $cells $r 4]]
        }
        if { [{*}$cell $cells $r 7] ne "" } {
            set attributes [dict create]
            foreach model $models c [lsearch -all [lrepeat [llength $models] x] x] {
                if { $model ne "" } {
                    dict set attributes $model [{*}$cell $cells $r [expr { 14 + $c }]]
                }
            }
            lappend qualities [dict create code [{*}$cell $cells $r 7] weight [string tolower [{*}$cell $cells $r 8]] \
                report [string tolower [{*}$cell $cells $r 9]] attributes $attributes]
        }
    }
    return [dict create classes $classes qualities $qualities]
}

# The name of the class the model's value stands for (the value itself when no class has it).
proc ::MineSchedEngine::ClassName { setup value } {
    foreach class [dict get $setup classes] {
        set v [dict get $class value]
        if { $v eq $value || ([IsNumber $v] && [IsNumber $value] && $v == $value) } {
            return [dict get $class code]
        }
    }
    return $value
}

# Quality name -> the model's attribute for it.
proc ::MineSchedEngine::QualityAttributes { setup model } {
    set result [dict create]
    foreach quality [dict get $setup qualities] {
        if { [dict exists $quality attributes $model] && [dict get $quality attributes $model] ne "" } {
            dict set result [dict get $quality code] [dict get $quality attributes $model]
        }
    }
    return $result
}

# --- The models of Parameters.xml and their cells

# Model name -> dict of its definition's values, with "kind" (CSV, Block, Grid, StringCentroid,
# StringPolygon) and, for a CSV model, "qualities" (quality name -> column).
proc ::MineSchedEngine::ReadModelDefinitions { parameters } {
    set xml [ParametersXml $parameters]
    set definitions [dict create]
    foreach kind { CSV Block Grid StringCentroid StringPolygon } {
        foreach item [Elements $xml ${kind}ModelDefinitions ${kind}ModelDefinition] {
            set definition [dict create kind $kind qualities {}]
            foreach { -> tag value } [regexp -all -inline {<(\w+) type="[^"]*">([^<]*)</\1>} $item] {
                dict set definition $tag [Unescape $value]
            }
            foreach { -> quality column } [regexp -all -inline {<key type="string">([^<]*)</key>\s*<value type="string">([^<]*)</value>} $item] {
                dict set definition qualities [Unescape $quality] [Unescape $column]
            }
            dict set definitions [dict get $definition Name] $definition
        }
    }
    return $definitions
}

proc ::MineSchedEngine::Field { dict key } {
    return [expr { [dict exists $dict $key] ? [dict get $dict $key] : "" }]
}

proc ::MineSchedEngine::ScenarioFile { parameters path } {
    set path [string map { \\ / } $path]
    if { [dict exists $parameters WorkingDirectory] } {
        set path [file join [dict get $parameters WorkingDirectory] $path]
    }
    return $path
}

proc ::MineSchedEngine::IsNumber { value } {
    return [string is double -strict $value]
}

# A row's value of a column (by name, any case; "" when the model has no such column).
proc ::MineSchedEngine::Column { columns row name } {
    set i [ColumnIndex $columns $name]
    return [expr { $i < 0 ? "" : [lindex $row $i] }]
}

proc ::MineSchedEngine::NumberOr { value default } {
    return [expr { [IsNumber $value] ? double($value) : $default }]
}

# The cells of a model: a list of dicts x, y, z, value (the model's class value), class (its class
# name), volume, mass and q (quality name -> value); given a location (its Parameters.xml item), of a
# CSV or block model only the rows that meet its block and plane constraints.
proc ::MineSchedEngine::ModelCells { parameters definitions setup name { location "" } } {
    if { ![dict exists $definitions $name] } {
        error "No geological model \"$name\" in the parameters"
    }
    set d [dict get $definitions $name]
    set cells {}
    switch -- [dict get $d kind] {
        CSV {
            set problems [CheckModel $parameters $name [dict create file [Field $d FilePath] material [Field $d MaterialClassColumnName] \
                volume [Field $d VolumeColumnName] mass [Field $d MassColumnName] qualities [dict get $d qualities]]]
            if { [llength $problems] > 0 } {
                error [lindex $problems 0]
            }
            set model [ReadBlockModel [ScenarioFile $parameters [Field $d FilePath]]]
            set columns [dict get $model columns]
            foreach row [dict get $model rows] {
                if { ![MeetsBlockConstraints $location $columns $row [list [Field $d XColumnName] [Field $d YColumnName] [Field $d ZColumnName]]] } {
                    continue
                }
                set q [dict create]
                dict for { quality column } [dict get $d qualities] {
                    dict set q $quality [NumberOr [Column $columns $row $column] 0.0]
                }
                lappend cells [Cell $setup [Column $columns $row [Field $d MaterialClassColumnName]] \
                    [NumberOr [Column $columns $row [Field $d XColumnName]] 0.0] [NumberOr [Column $columns $row [Field $d YColumnName]] 0.0] \
                    [NumberOr [Column $columns $row [Field $d ZColumnName]] 0.0] \
                    [expr { [NumberOr [Column $columns $row [Field $d VolumeColumnName]] 0.0] * [NumberOr [Column $columns $row [Field $d VolumeAdjustmentColumnName]] 1.0] }] \
                    [NumberOr [Column $columns $row [Field $d MassColumnName]] 0.0] $q]
            }
        }
        Block {
            set model [ReadBlockModel [ScenarioFile $parameters [Field $d URI]]]
            set columns [dict get $model columns]
            set density [Field $d DensityValueOrAttributeName]
            set attributes [QualityAttributes $setup $name]
            foreach row [dict get $model rows] {
                if { ![MeetsBlockConstraints $location $columns $row] } {
                    continue
                }
                set volume [expr { [NumberOr [Column $columns $row DX] 0.0] * [NumberOr [Column $columns $row DY] 0.0] * [NumberOr [Column $columns $row DZ] 0.0] \
                    * [NumberOr [Column $columns $row [Field $d VolumeAdjustmentAttributeName]] 1.0] }]
                set q [dict create]
                dict for { quality attribute } $attributes {
                    dict set q $quality [NumberOr [Column $columns $row $attribute] 0.0]
                }
                lappend cells [Cell $setup [Column $columns $row [Field $d MaterialClassAttributeName]] [Column $columns $row X] \
                    [Column $columns $row Y] [Column $columns $row Z] $volume \
                    [expr { $volume * ([IsNumber $density] ? $density : [NumberOr [Column $columns $row $density] 0.0]) }] $q]
            }
        }
        Grid {
            set cells [GridCells $parameters $d $setup [QualityAttributes $setup $name]]
        }
        StringCentroid - StringPolygon {
            set attributes [QualityAttributes $setup $name]
            foreach s [ReadStrings [ScenarioFile $parameters [Field $d PolylineURI]]] {
                foreach segment [dict get $s segments] {
                    if { [dict get $d kind] eq "StringCentroid" } {
                        foreach point $segment {
                            set volume [expr { [NumberOr [DField $point [Field $d VolumeDescriptionField]] 0.0] * [NumberOr [DField $point [Field $d VolumeAdjustmentDescriptionField]] 1.0] }]
                            lappend cells [StringCell $setup $d $attributes $point [lrange $point 0 2] $volume [NumberOr [DField $point [Field $d MassDescriptionField]] 0.0]]
                        }
                    } elseif { [llength $segment] > 0 } {
                        set point [lindex $segment 0]
                        set area 0.0
                        foreach a $segment b [concat [lrange $segment 1 end] [list $point]] {
                            set area [expr { $area + ([lindex $a 0] * [lindex $b 1] - [lindex $b 0] * [lindex $a 1]) / 2.0 }]
                        }
                        # The cell's centre and block: the middle and extent of its outline, its height.
                        set centre {}
                        set size {}
                        foreach i { 0 1 2 } {
                            set values [lmap p $segment { lindex $p $i }]
                            lappend centre [expr { ([tcl::mathfunc::max {*}$values] + [tcl::mathfunc::min {*}$values]) / 2.0 }]
                            lappend size [expr { double([tcl::mathfunc::max {*}$values] - [tcl::mathfunc::min {*}$values]) }]
                        }
                        set density [Field $d DensityDescriptionField]
                        set height [NumberOr [DField $point [Field $d HeightDescriptionField]] 1.0]
                        set volume [expr { abs($area) * $height }]
                        set mass [expr { $volume * ([IsNumber $density] ? $density : [NumberOr [DField $point $density] 0.0]) }]
                        lappend cells [dict merge [StringCell $setup $d $attributes $point $centre \
                            [expr { $volume * [NumberOr [DField $point [Field $d VolumeAdjustmentDescriptionField]] 1.0] }] $mass] \
                            [dict create dx [lindex $size 0] dy [lindex $size 1] dz $height]]
                    }
                }
            }
        }
    }
    return $cells
}

proc ::MineSchedEngine::Cell { setup value x y z volume mass q } {
    return [dict create x [NumberOr $x 0.0] y [NumberOr $y 0.0] z [NumberOr $z 0.0] value $value class [ClassName $setup $value] \
        volume $volume mass $mass q $q]
}

# A string point's description field D<n> ("" when it has none).
proc ::MineSchedEngine::DField { point field } {
    if { [regexp -nocase {^d(\d+)$} $field -> n] } {
        return [lindex $point [expr { $n + 2 }]]
    }
    return ""
}

proc ::MineSchedEngine::StringCell { setup d attributes point centre volume mass } {
    set q [dict create]
    dict for { quality field } $attributes {
        dict set q $quality [NumberOr [DField $point $field] 0.0]
    }
    return [Cell $setup [DField $point [Field $d MaterialClassDescriptionField]] {*}$centre $volume $mass $q]
}

# A grid file: a dict "x,y" -> a dict dx, dy, value.
proc ::MineSchedEngine::ReadGrid { folder name } {
    set grid [dict create]
    set path [file join $folder $name.grid]
    if { $name ne "" && [file exists $path] } {
        foreach row [dict get [ReadBlockModel $path] rows] {
            lassign $row x y dx dy value
            dict set grid [expr { double($x) }],[expr { double($y) }] [dict create dx $dx dy $dy value $value]
        }
    }
    return $grid
}

proc ::MineSchedEngine::GridValue { grid key } {
    return [expr { [dict exists $grid $key] ? [dict get $grid $key value] : "" }]
}

proc ::MineSchedEngine::GridCells { parameters d setup attributes } {
    set seamFolder [ScenarioFile $parameters [Field $d SeamGridFolderPath]]
    set qualityFolder [ScenarioFile $parameters [Field $d QualitySeamFolderPath]]
    set weathering [ReadGrid $seamFolder [Field $d BaseOfWeatheringGridName]]
    set density [Field $d DensityGridSuffixOrValue]
    set cells {}
    set above [dict create]
    foreach line [split [ReadFile [Field $d SeamSequenceFilePath]] \n] {
        set seam [regexp -all -inline {\S+} $line]
        if { [llength $seam] < 5 } {
            continue
        }
        lassign $seam code parent type seamDensity
        set roof [ReadGrid $seamFolder ${code}RF]
        set floor [ReadGrid $seamFolder ${code}FL]
        set densities [ReadGrid $qualityFolder $code$density]
        set grades [dict create]
        dict for { quality attribute } $attributes {
            dict set grades $quality [ReadGrid $qualityFolder $code$attribute]
        }
        dict for { key node } $roof {
            lassign [split $key ,] x y
            set top [GridValue $roof $key]
            set bottom [GridValue $floor $key]
            set upper [expr { [dict exists $above $key] ? [dict get $above $key] : [GridValue $weathering $key] }]
            if { $bottom eq "" } {
                continue
            }
            dict set above $key $bottom
            set area [expr { [dict get $node dx] * [dict get $node dy] }]
            set cellDensity [expr { [IsNumber $density] ? $density : [NumberOr [GridValue $densities $key] $seamDensity] }]
            set q [dict create]
            dict for { quality grid } $grades {
                dict set q $quality [NumberOr [GridValue $grid $key] 0.0]
            }
            if { $top > $bottom } {
                set volume [expr { $area * ($top - $bottom) }]
                lappend cells [Cell $setup ${code}_$type $x $y [expr { ($top + $bottom) / 2.0 }] $volume [expr { $volume * $cellDensity }] $q]
            }
            if { $upper ne "" && $upper > $top } {
                set volume [expr { $area * ($upper - $top) }]
                lappend cells [Cell $setup ${code}_WAST $x $y [expr { ($upper + $top) / 2.0 }] $volume [expr { $volume * $cellDensity }] {}]
            }
        }
    }
    return $cells
}

# --- Totals of cells

# Adds a cell's volume, mass (and, given, length) to the totals under key, and its qualities, each
# weighted by mass, by volume or not at all as the workbook's quality says.
proc ::MineSchedEngine::AddCell { totalsName key setup cell { length "" } } {
    upvar $totalsName totals
    Add totals [list $key VOLUME] [dict get $cell volume]
    Add totals [list $key MASS] [dict get $cell mass]
    if { $length ne "" } {
        Add totals [list $key LENGTH] $length
    }
    dict for { quality value } [dict get $cell q] {
        set weight [dict get $cell mass]
        foreach definition [dict get $setup qualities] {
            if { [dict get $definition code] eq $quality } {
                set weight [expr { [dict get $definition weight] eq "volume" ? [dict get $cell volume] : [dict get $definition weight] eq "none" ? 1.0 : $weight }]
            }
        }
        Add totals [list $key $quality] [expr { $weight * $value }]
        Add totals [list $key $quality weight] $weight
    }
}

# The totals' values: key -> property -> value (an averaged quality divided by its weight).
proc ::MineSchedEngine::TotalValues { totals setup } {
    set result [dict create]
    dict for { k value } $totals {
        lassign $k key property weight
        if { $weight ne "" } {
            continue
        }
        if { [dict exists $totals [list $key $property weight]] } {
            set aggregate 0
            foreach definition [dict get $setup qualities] {
                if { [dict get $definition code] eq $property && [dict get $definition report] eq "aggregate" } {
                    set aggregate 1
                }
            }
            set w [dict get $totals [list $key $property weight]]
            set value [expr { $aggregate ? $value : $w == 0 ? 0.0 : $value / $w }]
        }
        dict set result $key $property $value
    }
    return $result
}

# A location's model (its cells) summed by material class, as its summary file: MATERIAL CLASS,PROPERTY,VALUE.
proc ::MineSchedEngine::ModelSummary { setup cells } {
    set totals [dict create]
    foreach cell $cells {
        AddCell totals [dict get $cell class] $setup $cell
    }
    set text "MATERIAL CLASS,PROPERTY,VALUE\n"
    dict for { class properties } [TotalValues $totals $setup] {
        dict for { property value } $properties {
            append text "$class,$property,$value\n"
        }
    }
    return $text
}

# A production location's blocks where its model places them, as its blocks file (X,Y,Z,DX,DY,DZ,MATERIAL
# CLASS,VOLUME,MASS, then its qualities as the summary gives them, a block a line; "" where the model
# places none) in the order the stand-in mines them: a block model's or a CSV model's with X/Y/Z columns
# as the geometry outputs place them (LocationBlocks), a polygon model's cells with their outline's extent
# and height, top first.
proc ::MineSchedEngine::ModelBlocks { parameters setup definitions location source cells } {
    switch -- [dict get $definitions $source kind] {
        CSV - Block {
            set blocks [lmap block [dict get [LocationBlocks $parameters $location {}] blocks] {
                dict merge [lindex $cells [dict get $block row]] [dict filter $block key x y z dx dy dz] }]
        }
        StringPolygon { set blocks [TopFirst $cells] }
        default { set blocks {} }
    }
    set text ""
    foreach block $blocks {
        set totals [dict create]
        AddCell totals [dict get $block class] $setup $block
        set properties [dict get [TotalValues $totals $setup] [dict get $block class]]
        if { $text eq "" } {
            set text "[join [list X Y Z DX DY DZ {MATERIAL CLASS} {*}[dict keys $properties]] ,]\n"
        }
        append text "[join [concat [lmap key { x y z dx dy dz class } { dict get $block $key }] [dict values $properties]] ,]\n"
    }
    return $text
}

# --- Prepare Model For Headings

proc ::MineSchedEngine::PrepareModelForHeadings { parameters } {
    set setup [ReadModelSetup $parameters]
    set definitions [ReadModelDefinitions $parameters]
    set xml [ParametersXml $parameters]
    set labels [dict create]
    foreach item [Elements $xml DevelopmentLocations Heading] {
        set names [regexp -all -inline {<Name type="string">([^<]*)</Name>} $item]
        foreach { -> label value } [regexp -all -inline {<Name type="string">([^<]*)</Name>\s*<Value type="string">([^<]*)</Value>} $item] {
            if { [IsNumber $value] } {
                dict set labels [Unescape [lindex $names end]] [Unescape $label] $value
            }
        }
    }
    set wanted [Field $parameters DevelopmentLocationNames]
    set totals [dict create]
    set chunks [dict create]
    set models [dict create]
    foreach line [split [ReadFile [file join [dict get $parameters TrashFolder] heading_chunks.csv]] \n] {
        set f [split $line ,]
        lassign $f heading number x y z start length volume mass stringId segment source
        if { [llength $f] < 12 || ($wanted ne "" && $heading ni [split $wanted ";"]) } {
            continue
        }
        set cell [dict create x $x y $y z $z value "" class UNDEFINED volume $volume mass $mass q {}]
        if { $source ne "" } {
            if { ![dict exists $models $source] } {
                dict set models $source [ModelCells $parameters $definitions $setup $source]
            }
            set best ""
            foreach c [dict get $models $source] {
                set distance [expr { hypot(hypot([dict get $c x] - $x, [dict get $c y] - $y), [dict get $c z] - $z) }]
                if { $best eq "" || $distance < $best } {
                    set best $distance
                    dict set cell class [dict get $c class]
                    dict set cell q [dict get $c q]
                }
            }
        }
        AddCell totals [list $heading [dict get $cell class]] $setup $cell $length
        dict lappend chunks $heading [list $x $y $z [dict get $cell class] $volume $mass $length]
    }
    set values [TotalValues $totals $setup]
    dict for { heading segments } $chunks {
        set text "MATERIAL CLASS,PROPERTY,VALUE\n"
        dict for { key properties } $values {
            lassign $key h class
            if { $h ne $heading } {
                continue
            }
            dict for { property value } $properties {
                append text "$class,$property,$value\n"
            }
            dict for { label value } [expr { [dict exists $labels $heading] ? [dict get $labels $heading] : {} }] {
                append text "$class,$label,$value\n"
            }
        }
        set model [file join [dict get $parameters ResultsFolder] Model]
        WriteFile [file join $model "material_summary_[SafeFilename $heading].csv"] $text
        WriteGeometry [file join $model "msi_model_[SafeFilename $heading]_1.str"] \
            [list [dict create name $heading segments [lmap point $segments { list $point }]]]
        Message "Prepared the model of heading \"$heading\": [llength $segments] chunks"
    }
    return [dict size $chunks]
}

# --- Create Mining Location Bench And Group Material Class Report

# The production and fill locations of Parameters.xml: name -> dict kind (production, fill) and the
# values of its spatial properties.
proc ::MineSchedEngine::ReadLocations { parameters } {
    set xml [ParametersXml $parameters]
    set locations [dict create]
    foreach { list type kind } { ProductionLocations ProductionLocation production FillLocations FillLocation fill } {
        foreach item [Elements $xml $list $type] {
            set location [dict create kind $kind]
            foreach { -> tag value } [regexp -all -inline {<(\w+) type="[^"]*">([^<]*)</\1>} $item] {
                dict set location $tag [Unescape $value]
            }
            # The location's own Name comes last, after its spatial properties.
            dict set locations [dict get $location Name] $location
        }
    }
    return $locations
}

# The bench of a height: counted from 1 at the location's first mid-bench elevation, a bench height
# down each (1 when the location has no bench height).
proc ::MineSchedEngine::Bench { location z } {
    set height [Field $location BenchHeight]
    set first [Field $location FirstMidBenchElevation]
    if { ![IsNumber $height] || $height <= 0 || ![IsNumber $first] } {
        return 1
    }
    return [expr { int(round(($first - $z) / double($height))) + 1 }]
}

# The fill location's model by bench and group: Model/volume_bench_and_group_summary_<location>.csv.
proc ::MineSchedEngine::WriteFillSummary { parameters definitions setup name location } {
    set totals [dict create]
    if { [Field $location GeologicalSourceName] ne "" } {
        foreach cell [ModelCells $parameters $definitions $setup [Field $location GeologicalSourceName]] {
            Add totals "[Bench $location [dict get $cell z]], 1" [dict get $cell volume]
        }
    }
    set text "BENCH, GROUP, VOLUME\n"
    dict for { key volume } $totals {
        append text "$key, $volume\n"
    }
    WriteFile [file join [dict get $parameters ResultsFolder] Model "volume_bench_and_group_summary_[SafeFilename $name].csv"] $text
}

proc ::MineSchedEngine::BenchAndGroupReport { parameters } {
    set setup [ReadModelSetup $parameters]
    set definitions [ReadModelDefinitions $parameters]
    set locations [ReadLocations $parameters]
    set totals [dict create]
    foreach name [split [dict get $parameters MiningLocationNames] ";"] {
        if { ![dict exists $locations $name] } {
            error "Location \"$name\" is not a location of the parameters"
        }
        set location [dict get $locations $name]
        set source [Field $location GeologicalSourceName]
        foreach cell [ModelCells $parameters $definitions $setup $source] {
            AddCell totals [list $name "" [Bench $location [dict get $cell z]] 1 [dict get $cell class]] $setup $cell
        }
    }
    set text "LOCATION NAME, DATE, BENCH, GROUP, MATERIAL CLASS, PROPERTY, VALUE\n"
    dict for { key properties } [TotalValues $totals $setup] {
        dict for { property value } $properties {
            append text "[join $key {, }], $property, $value\n"
        }
    }
    WriteFile [dict get $parameters MiningLocationMaterialsReportFilename] $text
    dict for { name location } $locations {
        if { [dict get $location kind] eq "fill" } {
            WriteFillSummary $parameters $definitions $setup $name $location
        }
    }
    return [dict size $totals]
}

# --- Block models

proc ::MineSchedEngine::BlockModelAttributesReport { parameters } {
    set model [ReadBlockModel [dict get $parameters BlockModelFilename]]
    set text "NAME,TYPE,MINIMUM,MAXIMUM,UNITS\n"
    foreach column [dict get $model columns] i [lsearch -all [dict get $model columns] *] {
        set values [lmap row [dict get $model rows] { lindex $row $i }]
        if { [llength $values] > 0 && [llength [lmap v $values { expr { [IsNumber $v] ? [continue] : $v } }]] == 0 } {
            set type [expr { [llength [lmap v $values { expr { [string is entier -strict $v] ? [continue] : $v } }]] == 0 ? "integer" : "float" }]
            append text "$column,$type,[tcl::mathfunc::min {*}$values],[tcl::mathfunc::max {*}$values],\n"
        } else {
            append text "$column,character,,,\n"
        }
    }
    WriteFile [dict get $parameters BlockModelAttributeReportFilename] $text
    return [llength [dict get $model columns]]
}

# The partial attribute's class code: its name less the first part (partial prefix naming) or the
# last (suffix naming), the parts split by "_".
proc ::MineSchedEngine::PartialCode { schedule attribute } {
    set parts [split $attribute _]
    if { [llength $parts] < 2 } {
        return ""
    }
    return [join [expr { [dict get $schedule prefix] ? [lrange $parts 1 end] : [lrange $parts 0 end-1] }] _]
}

# The classes' volume, mass and qualities in a block model, into <MaterialsReportFilename>: a header
# "material class,volume,mass,<quality>...", a class a line. Partial percentages share each block
# among the classes by their partial attributes.
proc ::MineSchedEngine::BlockModelMaterialClassReport { parameters partial } {
    set xml [ParametersXml $parameters]
    set schedule [dict create prefix [expr { [Value $xml IsMaterialClassNamingPartialPrefix] ne "False" }] \
        qualityPrefix [expr { [Value $xml IsAttributeNamingQualityPrefix] ne "False" }] \
        fraction [expr { [Value $xml IsMaterialClassScalePartial] ne "False" }]]
    set model [ReadBlockModel [dict get $parameters BlockModelFilename]]
    set columns [dict get $model columns]
    set density [Field $parameters Density]
    set qualities [Field $parameters QualityDetails]
    set setup [dict create qualities [lmap q $qualities { dict create code [lindex $q 0] weight [string tolower [lindex $q 2]] report [string tolower [lindex $q 3]] }]]
    set classes [Field $parameters [expr { $partial ? "PartialMaterialClassDetails" : "MaterialClassDetails" }]]
    set totals [dict create]
    foreach row [dict get $model rows] {
        set volume [expr { [NumberOr [Column $columns $row DX] 0.0] * [NumberOr [Column $columns $row DY] 0.0] * [NumberOr [Column $columns $row DZ] 0.0] \
            * [NumberOr [Column $columns $row [Field $parameters VolumeAdjustmentAttribute]] 1.0] }]
        set shares {}
        if { $partial } {
            foreach class $classes {
                lassign $class name grades value attribute sg
                set share [NumberOr [Column $columns $row $attribute] 0.0]
                lappend shares $name $grades [expr { [dict get $schedule fraction] ? $share : $share / 100.0 }] $sg [PartialCode $schedule $attribute]
            }
        } else {
            set value [Column $columns $row [Field $parameters MaterialAttribute]]
            set name $value
            set grades 1
            foreach class $classes {
                if { [lindex $class 2] eq $value || ([IsNumber $value] && [IsNumber [lindex $class 2]] && $value == [lindex $class 2]) } {
                    lassign $class name grades
                    break
                }
            }
            lappend shares $name $grades 1.0 $density ""
        }
        foreach { name grades share sg code } $shares {
            set v [expr { $volume * $share }]
            set q [dict create]
            if { $grades } {
                foreach quality $qualities {
                    set attribute [lindex $quality 1]
                    if { $code ne "" } {
                        set attribute [expr { [dict get $schedule qualityPrefix] ? "${attribute}_$code" : "${code}_$attribute" }]
                    }
                    dict set q [lindex $quality 0] [NumberOr [Column $columns $row $attribute] 0.0]
                }
            }
            AddCell totals $name $setup [dict create volume $v q $q \
                mass [expr { $v * ([IsNumber $sg] ? $sg : [NumberOr [Column $columns $row $sg] 0.0]) }]]
        }
    }
    set names [lmap q $qualities { lindex $q 0 }]
    set text "[join [list "material class" volume mass {*}$names] ,]\n"
    dict for { class properties } [TotalValues $totals $setup] {
        set line [list $class [dict get $properties VOLUME] [dict get $properties MASS]]
        foreach name $names {
            lappend line [Field $properties $name]
        }
        append text "[join $line ,]\n"
    }
    WriteFile [dict get $parameters MaterialsReportFilename] $text
    return [dict size $totals]
}

proc ::MineSchedEngine::Compare { a operator b } {
    if { [IsNumber $a] && [IsNumber $b] } {
        set a [expr { double($a) }]
        set b [expr { double($b) }]
    }
    switch -- $operator {
        "=" - "==" { return [expr { $a == $b }] }
        "<>" - "!=" { return [expr { $a != $b }] }
        "<" { return [expr { $a < $b }] }
        "<=" { return [expr { $a <= $b }] }
        ">" { return [expr { $a > $b }] }
        ">=" { return [expr { $a >= $b }] }
        "" { return 1 }
    }
    error "Unknown operator \"$operator\" in a material assignment"
}

# Whether a model row meets each block constraint of a location (its Parameters.xml item): the
# row's value of the constraint's attribute compared with its value by its operator; and each X, Y
# and Z plane constraint: the row's centre (its columns named by xyz) above the plane's value, or
# not above it.
proc ::MineSchedEngine::MeetsBlockConstraints { location columns row { xyz { X Y Z } } } {
    foreach constraint [regexp -all -inline {<element type="Constraint".*?</element>} $location] {
        if { [Value $constraint Type] eq "Block" && ![Compare [Column $columns $row [Value $constraint BlockAttributeName]] \
            [dict get { Less < LessOrEqual <= Equal == NotEqual != GreaterOrEqual >= Greater > } [Value $constraint Operator]] [Value $constraint BlockValue]] } {
            return 0
        }
        set axis [lsearch { XPlane YPlane ZPlane } [Value $constraint Type]]
        set centre [expr { $axis < 0 ? "" : [Column $columns $row [lindex $xyz $axis]] }]
        if { [IsNumber $centre] && [Compare $centre > [Value $constraint XYZValue]] != [string is true -strict [Value $constraint Above]] } {
            return 0
        }
    }
    return 1
}

# Sets the block model's class attribute where a global material assignment holds: its grade
# attribute from its minimum up to (not including) its maximum and its two constraining attributes as
# it says; where several hold, the widest grade range wins. Additional constraint files are not
# applied.
proc ::MineSchedEngine::ApplyMaterialClassValues { parameters } {
    set path [dict get $parameters BlockModelFilename]
    set model [ReadBlockModel $path]
    set columns [dict get $model columns]
    set attribute [dict get $parameters MaterialClassAttributeName]
    if { [lsearch -exact -nocase $columns $attribute] < 0 } {
        lappend columns $attribute
        dict set model rows [lmap row [dict get $model rows] { linsert $row end "" }]
    }
    set index [lsearch -exact -nocase $columns $attribute]
    set assigned 0
    set rows {}
    foreach row [dict get $model rows] {
        set best ""
        foreach assignment [Field $parameters GlobalMaterialAssignments] {
            lassign $assignment value grade min max attribute1 operator1 value1 attribute2 operator2 value2
            set g [Column $columns $row $grade]
            set min [string map { , . } $min]
            set max [string map { , . } $max]
            if { [IsNumber $g] && $g >= $min && $g < $max \
                && ($attribute1 eq "" || [Compare [Column $columns $row $attribute1] $operator1 $value1]) \
                && ($attribute2 eq "" || [Compare [Column $columns $row $attribute2] $operator2 $value2]) \
                && ($best eq "" || $max - $min > $width) } {
                set best $value
                set width [expr { $max - $min }]
            }
        }
        if { $best ne "" } {
            lset row $index $best
            incr assigned
        }
        lappend rows $row
    }
    WriteBlockModel $path [dict create columns $columns rows $rows]
    Message "Assigned the material class of $assigned blocks of $path"
    return $assigned
}

# --- Grid models

# The grid model's summary by class value: <seam grid folder>/msi_gridmodel_summary.csv, a class a
# line: <model value>,mass=...,volume=...,<quality>=...
proc ::MineSchedEngine::GridModelSummaryReport { parameters } {
    set setup [ReadModelSetup $parameters]
    set definitions [ReadModelDefinitions $parameters]
    set name [dict get $parameters GridModelName]
    set totals [dict create]
    foreach cell [ModelCells $parameters $definitions $setup $name] {
        AddCell totals [dict get $cell value] $setup $cell
    }
    set text ""
    dict for { value properties } [TotalValues $totals $setup] {
        set line [list $value mass=[dict get $properties MASS] volume=[dict get $properties VOLUME]]
        dict for { property v } $properties {
            if { $property ni { MASS VOLUME } } {
                lappend line $property=$v
            }
        }
        append text "[join $line ,]\n"
    }
    WriteFile [file join [ScenarioFile $parameters [dict get $definitions $name SeamGridFolderPath]] msi_gridmodel_summary.csv] $text
    return [dict size $totals]
}
